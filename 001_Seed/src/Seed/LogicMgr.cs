/*
 * Keeps LogicModel instances by id and passes the host's Start, Update, Shutdown and OnGUI calls
 * on to them. Registering starts a model at once. Unregistering is deferred through removeList, so
 * a model removed during an Update pass is shut down and dropped at the start of the next Update,
 * before the remaining models update.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed{
    public class LogicMgr
    {
        private Dictionary<string,LogicModel> logicDic = new Dictionary<string,LogicModel>();
        private List<string> removeList = new List<string>();

        public LogicMgr()
        {

        }

        public void RegisterLogic(string logicId, LogicModel logicModel)
        {
            // A duplicate id is ignored, so the second model is neither stored nor started.
            if (!logicDic.ContainsKey(logicId))
                {
                    logicDic.Add(logicId,logicModel);
                    logicModel.Start();
                }      
        }

        public void UnRegisterLogic(string logicId)
        {
            // This only queues the id. The model stays live until the next Update, and queuing the
            // same id twice is skipped.
            if(logicDic.ContainsKey(logicId) == true && !removeList.Contains(logicId))
            {
                removeList.Add(logicId);
            }
        }

        public LogicModel GetLogicModel(string logicId)
        {
            if (logicDic.ContainsKey(logicId) == true)
                return logicDic[logicId];
            return null;
        }

        public void Start() { }

        public void Update() 
        {
            int count = removeList.Count;
            for (int i = 0; i < count; i++)
            {
                
                logicDic[removeList[i]].Shutdown();
                logicDic.Remove(removeList[i]);

            }
            removeList.Clear();
            // This loop works on a snapshot of the values, so a model's Update can register new
            // logic without breaking the enumeration.
            foreach (LogicModel logic in new List<LogicModel>(logicDic.Values))
            {
                logic.Update();
            }
        }
        public void Shutdown() 
        {
            foreach (LogicModel logic in logicDic.Values)
            {
                logic.Shutdown();
            }
            logicDic.Clear();
            removeList.Clear();

        }
        public void OnGUI()
        {
            foreach (LogicModel logic in logicDic.Values)
            {
                logic.OnGUI();
            }
        }
    }
}
