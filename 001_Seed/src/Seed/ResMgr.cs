/*
 * Turns resource names into live instances and takes them back, working through ResLoader and a
 * pool manager. Asynchronous requests are queued and started one per 0.02 s of frame time. Each is
 * served from the loader's cache or joins the single pending bundle load for that name, whose
 * callbacks all fire when it completes. Clones are named "resName#n" and counted per resource in
 * resDataDic. Destory parses that name to pool or destroy the clone, and in some scene states
 * schedules the resource for unloading once its count reaches zero. Unloads are processed one per
 * 0.25 s, and Update must run each frame to drive all of this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Seed{
internal class ResMgr
	{
		
		public string currentSceneName;
        public ResPoolMgr resPoolMgr;

		private ResLoader resLoader;
       
        /// <summary>
        /// Resources that are never scheduled for unloading when their count reaches zero and that
        /// UnloadAllRes keeps.
        /// </summary>
        public List<string> dontDestroyResName = new List<string>();

		
		//remove res time B
		const float resRemoveRateB=0.25f;
		float resRemoveRate=0f;
		/// <summary>
		/// Resource names waiting to be unloaded, taken from the front one at a time.
		/// </summary>
		List<string> resRemoveList=new List<string>();

		//resdata
		Dictionary<string,ResData> resDataDic=null;

        //Instantiate method
        Dictionary<string, AsyncInstantiate> instantiateList = new Dictionary<string, AsyncInstantiate>();
        const float cacheInstantiateRateB = 0.02f;
        float cacheInstantiateRate = 0f;
        /// <summary>
        /// Requests from Instantiate waiting their turn; InstantiateExcute dequeues one per
        /// interval.
        /// </summary>
        Queue<CacheInstantiate> cacheInstantiate = new Queue<CacheInstantiate>();
				
		public ResMgr()
		{
			resDataDic=new Dictionary<string, ResData>();
			resLoader=new ResLoader();
			resPoolMgr = new ResPoolMgr();
		}

        /// <summary>
        /// A rising counter stamped on each AsyncInstantiate. The key used for the pending list and
        /// the callback is resName, not this index.
        /// </summary>
        long InstantiateIndex = 0;
		public void Start()
		{
			resLoader.Start();
		}
		
		public void Update()
		{
			resLoader.Update();
			RemoveResExcute();
            InstantiateExcute();
		}
		
		public void ShutDown()
		{
			this.resLoader.ShutDown();						
			UnloadAllRes();
		}
			


        private void InstantiateExcute()
        {
            
            // The countdown starts at 0, so the first queued request goes out at once. Example: at
            // 60 fps (about 0.0167 s a frame) it crosses zero every second frame, about 30 starts
            // a second; at 30 fps it starts one every frame.
            cacheInstantiateRate -=Time.deltaTime;
            if (cacheInstantiateRate <= 0f)
            {//cache as a queue,for instantiate one everyframe
                
                cacheInstantiateRate = cacheInstantiateRateB;
                if (cacheInstantiate.Count > 0)
                {
                    CacheInstantiate model = cacheInstantiate.Dequeue();
                    InstantiateAsync(model.resName, model.callBack, model.tag);
                }
            }
        }

		private void RemoveResExcute()
		{
			// Same countdown pattern with a 0.25 s interval. At most one resource is unloaded per
			// interval, and its ResData is dropped before ResLoader unloads the asset and bundles.
			resRemoveRate-=Time.deltaTime;
			if(resRemoveRate<=0f)
			{
				resRemoveRate=resRemoveRateB;
				if(resRemoveList.Count>0)
				{
				resDataDic.Remove(resRemoveList[0]);
				resLoader.UnLoadRes(resRemoveList[0]);
				resRemoveList.RemoveAt(0);
				}
			}
		}

        /// <summary>
        /// This call only enqueues; the callback runs from a later Update, possibly many frames
        /// later if the queue is long.
        /// </summary>
        public  void Instantiate(string resName, InstantiateCallBack callBack,string tag)
        {
            CacheInstantiate model = new CacheInstantiate();
            model.resName = resName;
            model.callBack = callBack;
            model.tag = tag;
            cacheInstantiate.Enqueue(model);
        }
		
		/// <summary>
		/// async get a resource. and then call the callback method
		/// you can get this resource at the callback
		/// </summary>
        private void InstantiateAsync(string resName, InstantiateCallBack callBack, string tag)
        {
            // Runs from InstantiateExcute: serves a cached asset at once, otherwise starts or
            // joins the asynchronous load for the name.
            if (resName == null || resName == string.Empty)
            {
                Debuger.LogError("Res name is error! : " + resName);
                return;
            }

            // A new request cancels a pending unload of the same resource, so it is not unloaded
            // while in use.
            if (resRemoveList.Contains(resName))
            {
                resRemoveList.Remove(resName);
            }

            Object ob = null;
            if (!resLoader.IsResourceExist(resName))
			{
					if (!instantiateList.ContainsKey(resName))
					{
                        AsyncInstantiate model = new AsyncInstantiate();
						model.resName = resName;
						model.index = (InstantiateIndex++).ToString();
                        model.callback.Add(callBack);
                        model.tags.Add(tag);
						instantiateList.Add(model.resName, model);
                        // The resource name is also passed as the callback tag, which is how
                        // LoadFromBundleDelegate finds the waiting entry in instantiateList.
                        resLoader.LoadFromBundleAsync(model.resName, new LoadBundleCallBack(LoadFromBundleDelegate), model.resName);
					}
					else
					{
                        // Later requests for a resource that is already loading only add their
                        // callback and tag, so one bundle load serves them all.
                        instantiateList[resName].callback.Add(callBack);
                        instantiateList[resName].tags.Add(tag);
					}
					return;
			}

            ob=resLoader.GetExistResource(resName);
			if (ob != null)
			{
                InstantiateCallBack tempCallBack = callBack;
                if (tempCallBack != null)
                {
                    // The "preload" tag loads without cloning: the callback receives null instead
                    // of an instance.
                    tempCallBack(resName, tag == "preload" ? null : Instantiate(ob, resName),tag);
                }
			}

		}


        private void LoadFromBundleDelegate(Object ob, string index)
        {
            if (instantiateList.ContainsKey(index))
            {
                // ResData must exist before cloning, because the private Instantiate refuses names
                // without it. Every instance is created before any callback runs.
                if (!resDataDic.ContainsKey(instantiateList[index].resName))
                {
                    ResData data = new ResData();
					data.isInBunlde = true;
					data.resName = instantiateList[index].resName;
                    resDataDic.Add(instantiateList[index].resName, data);
                }

                for (int i = 0, max = instantiateList[index].callback.Count; i < max; i++)
                {
                    instantiateList[index].obs.Add(instantiateList[index].tags[i] == "preload" ? null : Instantiate(ob, instantiateList[index].resName));
                }
                for (int i = 0, max = instantiateList[index].callback.Count; i < max; i++)
                {
                    if (instantiateList[index].callback[i] != null)
                    {
                        instantiateList[index].callback[i](index, instantiateList[index].obs[i], instantiateList[index].tags[i]);
                    }
                }
                instantiateList.Remove(index);
            }
            
        }
		/// <summary>
		/// Gets the resource sync.if the resource ant exit,then load the resource synchronously
		/// </summary>
        public  Object Instantiate(string resName, bool preload = false)
        {
            // Blocking path: the pool first unless preloading, then the loader cache, then a
            // blocking bundle load that also records ResData. With preload true the asset is
            // loaded but null is returned.
            if (resName == null || resName == string.Empty)
            {
                Debuger.LogError("Res name is error! : " + resName);
                return null;
            }

            // reuse the instantiated obj
            if (!preload && resPoolMgr.Enable)
            {
                Object ret = resPoolMgr.GetFromPool(resName);
                if (ret != null)
                {
                    return ret;
                }
            }
            
            
			if (resRemoveList.Contains(resName))
			{
				resRemoveList.Remove(resName);
			}
            
			Object ob;
            if (!resLoader.IsResourceExist(resName))
			{
                 ob = resLoader.LoadFromBundle(resName);
				if (ob == null)
				{
					Debuger.LogError("Res load failed! : " + resName);
					return null;
				}
				else
				{
					ResData data = new ResData();
					data.isInBunlde = true;
					data.resName = resName;
					resDataDic.Add(resName, data);
				}		
			}
			else
			{
                ob = resLoader.GetExistResource(resName);
			}
            
            return ob!=null && !preload ? Instantiate(ob, resName) : null;
            
		}

        /// <summary>
        /// Each clone takes the next count as its suffix: with two live clones of "hero", the next
        /// is "hero#3". Counts go down on destroy, so suffixes can repeat. GameObject clones are
        /// placed at (-1000,-1000,-1000).
        /// </summary>
        private Object Instantiate(Object ob, string name)
        {
            if (ob == null)
            {
                Debuger.LogError("Instantiate res is nll!");
                return null;
            }
            if (!resDataDic.ContainsKey(name))
            {
                Debuger.LogError("Res is not load!");
                return null;
            }
            ResData data = resDataDic[name];
            data.initeCount++;

            Object rst = GameObject.Instantiate(ob);
			rst.name=name+"#"+data.initeCount;
            if (rst is GameObject)
            {
                ((GameObject)rst).transform.position = new Vector3(-1000f, -1000f, -1000f);
            }
            return rst;
        }
			
		public void Destory(Object ob,bool isImmed = false,bool userPool=true)
		{
            if (ob == null)
            {
                Debuger.LogWarning("Destory res is nll!");
                return;
            }
			if (ob.name == string.Empty)
			{
				Debuger.LogWarning("Res name is error !");
                return;
			}

			string tempName = ob.name;
			// The resource name is the text before the first '#': "hero#3" gives "hero".
			string resName = tempName.Substring(0, tempName.IndexOf("#"));
            // An object whose resource has no ResData, for example after UnloadAllRes removed it,
            // is left untouched.
            if(!resDataDic.ContainsKey(resName))
            {
                return;
            }

            bool isSucess = false;
            // If the pool takes the object, its live count is left unchanged, so a resource with
            // pooled clones is not scheduled for unloading. Otherwise the object is destroyed and
            // the count lowered.
            if (userPool && resPoolMgr.Enable)
            {
                isSucess = resPoolMgr.AddToPool(ob);
                if (isSucess)
                {
                    Debuger.Log("----Destory -- " + ob.name);
                }
            }

            if (!isSucess)
			{
				if(isImmed)
				{
					GameObject.DestroyImmediate(ob);
				}
				else
				{
					GameObject.Destroy(ob);
				}	
				ResData data = resDataDic[resName];
                data.initeCount--;	
				// Unloading is scheduled only in these scene states, and only when the last clone
				// is gone and the resource is not protected.
				if( App.game.sceneMgr.State is NpcSceneState
                    || (App.game.sceneMgr.State is PveSceneState && !(App.game.sceneMgr.State as PveSceneState).isSingle)
                    || App.game.sceneMgr.State is RankSceneState)
				{
					if(data.initeCount==0&&!dontDestroyResName.Contains(resName))
					{
						resRemoveList.Add(resName);
					}
				}
            }
        }
		
		/// <summary>
		/// A request for the name in currentSceneName returns it without reloading. Otherwise the
		/// loader's result, null on failure, is returned.
		/// </summary>
		public string LoadScene(string sceneName)
		{	
			if(sceneName!=currentSceneName)
			{
                return resLoader.LoadSceneFromBundle(sceneName);
			}
			return currentSceneName;
		}

        /// <summary>
        /// Reports every resource whose live clone count is above zero.
        /// </summary>
        private void CheckLeakRes()
        {
            var ie = resDataDic.Values.GetEnumerator();
            while (ie.MoveNext())
            {
                if (ie.Current.initeCount > 0)
                {
                    Debuger.LogError("Res : " + ie.Current.resName + " is leak " + ie.Current.initeCount);
                }
            }
        }

		
        public void ReadBundleIdx()
        {
            resLoader.readBundleIdx();
        }

		/// <summary>
		/// unload all res
		/// </summary>
		public void UnloadAllRes()
		{
			// Keeps only protected resources in ResMgr's own lists, then has ResLoader unload
			// everything else, then disables and clears the pool.
			List<string> tempList=new List<string>();

            foreach (KeyValuePair<string, AsyncInstantiate> kvp in instantiateList)
            {
                if (!dontDestroyResName.Contains(kvp.Key))
                    tempList.Add(kvp.Key);
            }

			for (int i = 0; i < tempList.Count; i++)
			{
				instantiateList.Remove(tempList[i]);
			}
			tempList.Clear();

			resRemoveList.Clear();

            foreach (KeyValuePair<string, ResData> kvp in resDataDic)
            {
                if (!dontDestroyResName.Contains(kvp.Key))
                    tempList.Add(kvp.Key);
            }

			for (int i = 0; i < tempList.Count; i++)
			{
				resDataDic.Remove(tempList[i]);
			}
			tempList.Clear();

            var ie = cacheInstantiate.GetEnumerator();
            List<CacheInstantiate> tempModel = new List<CacheInstantiate>();
            while (ie.MoveNext())
            {
                if (dontDestroyResName.Contains(ie.Current.resName))
                {
                    tempModel.Add(ie.Current);
                } 
            }
            // The queue is rebuilt to hold only the protected requests, in their original order.
            cacheInstantiate.Clear();
            var ie2 = tempModel.GetEnumerator();
            while (ie2.MoveNext())
            {
                cacheInstantiate.Enqueue(ie2.Current);
            
            }

			resLoader.UnLoadAllRes(dontDestroyResName);
            // With the pool disabled, later Instantiate and Destory calls skip pooling until
            // Enable is set again.
            resPoolMgr.Enable = false;
            resPoolMgr.ClearPool();
		}
	}
}
