/*
 * Data holders for the resource manager. ResData tracks one loaded resource and its live clone
 * count, AsyncInstantiate gathers every caller waiting on one asynchronous load, and
 * CacheInstantiate is one queued instantiate request.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Seed
{
    class ResData
    {

        public string resName = string.Empty;
        public string resPath = string.Empty;
        public string bunldeName = string.Empty;
        public string bunldePath = string.Empty;
        public ResDef.ResType resType = ResDef.ResType.NONE;
        public bool isInBunlde = false;
        /// <summary>
        /// ResMgr raises this for each clone and lowers it for each destroyed clone; it also
        /// numbers clone names.
        /// </summary>
        public int initeCount = 0;
    }


    class AsyncInstantiate
    {
        public string index;
        public string resName = string.Empty;
        /// <summary>
        /// callback, tags and obs are parallel lists: entry i of each belongs to the same waiting
        /// caller.
        /// </summary>
        public List<InstantiateCallBack> callback = new List<InstantiateCallBack>();
        public List<string> tags = new List<string>();
        public List<UnityEngine.Object> obs = new List<UnityEngine.Object>();
    }

    class CacheInstantiate
    {
        public string resName;
        public InstantiateCallBack callBack;
        public string tag;
    }
}
