/*
 * Holds a model's instantiated root object and a map from child object names to child GameObjects
 * that serve as attachment points. The base class defines empty virtual hooks for changing outfit,
 * weapon and equipment and for destroying the model. Its GetHookTransform returns a named hook's
 * Transform, or null when the name is unknown. SingleModel fills baseModel from the resource
 * manager and indexes every Transform under it by name, so hooks can only be found after
 * CreateSingleModel has run. When a SingleModel is destroyed, any NavMeshAgent on the root is
 * disabled before the object is handed back to the resource manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class Model
	{	
		/// <summary>
		/// 基础模型预设资源
		/// </summary>
		public GameObject baseModel;
		
		/// <summary>
		/// 是否异步
		/// </summary>
		public bool isAsync;

		/// <summary>
		/// Filled from the hierarchy under baseModel; when several children share a name, only the
		/// first one visited is kept.
		/// </summary>
		protected Dictionary<string, GameObject> hookGoDic;

        public Model()
        {
            hookGoDic = new Dictionary<string, GameObject>();
        }

        public virtual void FixedUpdate(){}

		/// <summary>
		/// 换装
		/// </summary>
        public virtual void ChangeModel(int ID, int weaponType, string weapon, string head, string body, string arm, string leg){}
		
		public virtual void ChangeWeapon(int ID, int weaponType, string weapon){}

        public virtual void ChangeEquip(int ID, string head, string body, string arm, string leg){}

        public virtual void DestroyModel(){}

        /// <summary>
        /// 获取当前的挂接点
        /// </summary>
        /// <returns></returns>
        public Transform GetHookTransform(string hookName) 
        {
            if (hookGoDic.ContainsKey(hookName))
            {
                return hookGoDic[hookName].transform;
            }
            return null;
        }
	}

	/// <summary>
	/// object is Obstacle 静态物体
	/// </summary>
    class SingleModel : Model
    {
        public SingleModel()
        {
        }

        public void CreateSingleModel(string resName)
        {
            baseModel = App.game.resMgr.Instantiate(resName, false) as GameObject;

            if (baseModel == null)
            {
                Debuger.LogError("Some models create fail ============> CreateSingleModel");
                return;
            }

            // GetComponentsInChildren also returns the root's own Transform, so the root can be
            // looked up as a hook under its own name.
            Transform[] childs = baseModel.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs)
            {
                //挂接点赋值
                if (!hookGoDic.ContainsKey(child.name))
                {
                    hookGoDic.Add(child.name, child.gameObject);
                }
            }
        }

        public override void DestroyModel()
        {
            if (baseModel == null)
            {
                return;
            }

            // The NavMeshAgent is switched off before the root is given back to the resource
            // manager.
            NavMeshAgent nav = baseModel.GetComponent<NavMeshAgent>();
            if (nav != null)
            {
                nav.enabled = false;
            }

            if (baseModel != null)
            {
                App.game.resMgr.Destory(baseModel, false, true);
            }
        }
    }
}
