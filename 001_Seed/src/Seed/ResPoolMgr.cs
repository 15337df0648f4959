/*
 * Pools GameObjects by base name while pooling is enabled. Turning Enable off empties every pool
 * and the dictionary, so later fetches return null until objects are added again.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    internal class ResPoolMgr
    {
        #region v1.6.4

        private bool enable;
        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                if (enable != value)
                {
                    enable = value;
                    if (!enable)
                    {
                        ClearPool();
                    }
                }


            }
        }

        /// <summary>
        /// Each pool is cleared before the dictionary so its own contents are released, not just
        /// the references to it.
        /// </summary>
        public void ClearPool()
        {
            var ie = poolDic.Values.GetEnumerator();
            while (ie.MoveNext())
            {
                ie.Current.Clear();
            }
            poolDic.Clear();
        }

        private Dictionary<string, ObjectPool> poolDic = new Dictionary<string, ObjectPool>();

        public bool AddToPool(object ob)
        {
            if (ob is GameObject)
            {
                GameObject go = ob as GameObject;
                // The pool key is the part before '#'. For example, "Tree#3" goes to pool "Tree".
                // A name like "Tree" or "a#b#c" gives an empty key, as does any name while
                // disabled.
                string obName = ObjectCheck(go.name);
                if (!string.IsNullOrEmpty(obName))
                {
                    if (!poolDic.ContainsKey(obName))
                    {
                        // Pools are created lazily on the first add for a key.
                        poolDic.Add(obName, new ObjectPool(obName));
                    }
                    return poolDic[obName].AddToStack(go);
                }
            }
            return false;
        }


        /// <summary>
        /// Looks up by base name (for example "Tree", not "Tree#3") and returns null when no pool
        /// exists for it.
        /// </summary>
        public GameObject GetFromPool(string name)
        {
            if (poolDic.ContainsKey(name))
            {
                return poolDic[name].FetchFromStack();
            }
            else
                return null;
        }

        private string ObjectCheck(string obName)
        {

            if (enable)
            {
                string[] str = obName.Split('#');
                if (str.Length == 2)
                {
                    return str[0];
                }
            }
            return string.Empty;
        }
        #endregion

    }
}
