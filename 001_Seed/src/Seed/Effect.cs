/*
 * Holds the runtime state of one spawned effect: its game object, owner, target, timing, motion
 * values and named hook transforms. GetEffectHookGo finds a hook by exact name first and then by
 * prefix. The id list records which collision boxes have already been made for this effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Seed {
    internal class Effect
    {
        public int skillId = 0;
        public int skillServerId = 0;
        public bool isAutoDestroy = false;
        public float destroyTime = 0;
        public GameObject self = null;
        public PlayerObject owner;
        public SBoxCollisionInfo bcInfo = null;
        public Vector3 targetPos = Vector3.zero;

        public float currentRunTime = 0;

        public bool isUseTrack = false;
        public Dictionary<string, Transform> hookDic = new Dictionary<string,Transform>();

        public bool isCollisionDestroy = false;

        public SEffectInfo.EffecLockType lockType;
        public GameObject targetObj = null;
        public float FollowSpeed = 0;

        /// <summary>
        /// Filled through AddCreateBcId and queried by IsBcCreated; adding the same id twice stores
        /// it twice.
        /// </summary>
        private List<int> createdBCIdList = new List<int>();

        public Vector3 definePos = Vector3.one;
        public bool useObjectPool = true;

        public float distance = 0;
        public float speed = 0;

        public bool hasTarget = false;

        public void AddCreateBcId(int i)
        {
            createdBCIdList.Add(i);
        }
        public bool IsBcCreated(int i){
            return createdBCIdList.Contains(i);
		}
		
		/// <summary>
		/// An exact key wins over a prefix match, and entries whose transform is null are skipped.
		/// If several keys start with hookName, the first one the dictionary enumerates is
		/// returned. Returns null when nothing matches.
		/// </summary>
		public GameObject GetEffectHookGo(string hookName)
        {
            foreach (string hook in hookDic.Keys)
            {
                if (hook == hookName && hookDic[hook] != null)
                {
                    return hookDic[hook].transform.gameObject;
                }
            }
            foreach (string hook in hookDic.Keys)
            {
                if (hook.StartsWith(hookName) && hookDic[hook] != null)
                {
                    return hookDic[hook].transform.gameObject;
                }
            }

            return null;
        }
    }
}
