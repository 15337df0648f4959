/*
 * Base for logic units: building one registers it with the global LogicMgr by id, which starts it
 * if the id is new.
 */
using UnityEngine;

namespace Seed
{
    public class LogicModel
    {
       
        public LogicModel(string logicId)
        {
            App.game.logicMgr.RegisterLogic(logicId,this);
        }

        public virtual void Start() {}

        public virtual void  Update() {}

        public virtual void   Shutdown() { }

        public virtual void OnGUI() { }

      

    }
}
