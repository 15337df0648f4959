/*
 * Loads Unity assets from asset bundles or Resources and caches them by resource name. It also
 * tracks which bundles are open and how many loads hold each shared dependency bundle.
 * readBundleIdx must run first, because every bundle load looks up the asset-to-bundle and
 * bundle-dependency indexes it fills. Synchronous loads open the dependencies and the bundle and
 * load the asset at once; asynchronous loads start an AssetBundleRequest that Update finishes by
 * calling the stored callback. Unloading lowers the dependency counts and unloads a bundle when
 * its count reaches zero.
 */
using System.Collections.Generic;
using System.IO;

using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One pending WWW-based bundle open, queued by CreateBundleAsync.
    /// </summary>
    class AsyncCreateBundle
    {
        public string resName;
        public string BundleName;
        public string DepthBundleName;
        public CreateBundleCallBack BundleCallBack;
        public WWW www;
    }

    /// <summary>
    /// One asynchronous asset load in progress, keyed in asyncLoadList by bundle name. It holds the
    /// open bundle, the request, and the callback with its tag.
    /// </summary>
    class AsyncLoadBundle
    {
        public string BundleName;
        public string PrefabName;
        public string DepthBundleName;
        public string resName;
        public string tag;
        public LoadBundleCallBack BundleCallBack;
        public List<string> asyncCreateBundles = new List<string>();
        public AssetBundleRequest assetBundleRequest;
        public AssetBundle assetBundle;

    }

    class ResLoader
    {
        /// <summary>
        /// The loaded asset for each resource name as callers pass it, without the ".prefab" suffix
        /// that bundle lookups add.
        /// </summary>
        private Dictionary<string,Object> resCache = null;
        private Dictionary<string,WWW> wwwCache = new Dictionary<string,WWW>();
        private Dictionary<string,AsyncLoadBundle> asyncLoadList = new Dictionary<string,AsyncLoadBundle>();
        private List<AsyncCreateBundle> asynCreateList = new List<AsyncCreateBundle>();

        /// <summary>
        /// Reference count for each dependency bundle name: how many loads currently hold it open.
        /// </summary>
        private Dictionary<string,int> depBundleCount =  null;
        /// <summary>
        /// Maps an asset file name (for example "hero.prefab") to the bundle file that contains it,
        /// read from the res index file.
        /// </summary>
        private Dictionary<string,string> bundleIdxDic = null;
        /// <summary>
        /// Maps a bundle name to the bundles it depends on, read from the bundle dependency file.
        /// </summary>
        private Dictionary<string,string[]> bundleDepIdxDic = null;
        /// <summary>
        /// Maps an asset name to its '|'-separated dependency list, read from the asset dependency
        /// file.
        /// </summary>
        private Dictionary<string,string[]> assetDepIdxDic = null;

        ///<summary>加载场景的Bundle,该Bundle文件必须包含场景文件和其他的资源。场景文件的名字必须与场景名相同
        ///</summary>

        private AssetBundle currentSceneBundle;
        /// <summary>
        /// Open bundles are keyed two ways: dependency bundles by bundle name, and a resource's own
        /// bundle by resource name.
        /// </summary>
        private Dictionary<string,AssetBundle> assetBundleList;

        public ResLoader()
        {
            this.resCache = new Dictionary<string,Object>();
            this.depBundleCount = new Dictionary<string,int>();
            this.bundleIdxDic = new Dictionary<string,string>();
            this.bundleDepIdxDic = new Dictionary<string,string[]>();
            this.assetDepIdxDic = new Dictionary<string,string[]>();
            this.assetBundleList = new Dictionary<string,AssetBundle>();

        }

        public void Start()
        {
            
        }

        public void Update()
        {
           

            this.AsyncExcute();
            
        }

        public void ShutDown()
        {
           
        }


        /// <summary>
        /// Each of the three index files comes from the persistent data path when it exists there,
        /// otherwise from streaming assets, so a downloaded index takes the place of the shipped
        /// one. Each line has the form key:value. A repeated key keeps its first value.
        /// </summary>
        public void readBundleIdx()
        {

            string bundleIdxPath = PlatformDefine.PersistentDataPath() + "res_idx.pfb_idx";
            if (!File.Exists(bundleIdxPath))
            {
                bundleIdxPath = PlatformDefine.StreamingAssets() + "res_idx.pfb_idx";
            }

            string bundleDepPath = PlatformDefine.PersistentDataPath() + "bundler_dep.dep_idx";
            if (!File.Exists(bundleDepPath))
            {
                bundleDepPath = PlatformDefine.StreamingAssets() + "bundler_dep.dep_idx";
            }

            string assetDepIdxPath = PlatformDefine.PersistentDataPath() + "asset_dep.asset_dep_idx";
            if (!File.Exists(assetDepIdxPath))
            {
                assetDepIdxPath = PlatformDefine.StreamingAssets() + "asset_dep.asset_dep_idx";
            }



            Debuger.Log("bundleIdxPath :" + bundleIdxPath);
            FileStream fs = new FileStream(bundleIdxPath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);

			// Example: the line "hero.prefab:ui.bundle" maps hero.prefab to ui.bundle.
			string bs = sr.ReadLine(); 

            while (bs != null)
            {
                string[] s = new string[2];
                s = bs.Split(':');
                if (bundleIdxDic.ContainsKey(s[0]))
                {
                    Debuger.LogError("Duplicate key for bundle idx !");
                    bs = sr.ReadLine();
                }
                else
                {
                    bundleIdxDic[s[0]]=s[1];
                    bs = sr.ReadLine();
                }

            }
            
            sr.Close();
            fs.Close();

            //bundle dep
            Debuger.Log("bundleDepPath :" + bundleDepPath);
            fs = new FileStream(bundleDepPath, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fs);

            bs = sr.ReadLine();

            while (bs != null)
            {
                string[] s = new string[2];
                s = bs.Split(':');
                if (bundleDepIdxDic.ContainsKey(s[0]))
                {
                    Debuger.LogError("Duplicate key for bundle dep idx !" + s[0]);
                    bs = sr.ReadLine();
                }
                else
                {
                    // Example: "ui.bundle:common.bundle|font.bundle" maps ui.bundle to a
                    // two-element array. A trailing '|' leaves an empty entry, which the load
                    // methods skip when they open dependencies.
                    string[] arr = s[1].Split('|');
                    bundleDepIdxDic[s[0]] = arr;
					bs = sr.ReadLine();
                }
            }

            sr.Close();
            fs.Close();

            //asset dep
            Debuger.Log("assetDepIdxPath :" + assetDepIdxPath);
            fs = new FileStream(assetDepIdxPath, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fs);

            bs = sr.ReadLine();
        
            while (bs != null)
            {
                string[] s = new string[2];
                s = bs.Split(':');
                if (assetDepIdxDic.ContainsKey(s[0]))
                {
                    Debuger.LogError("Duplicate key for bundle idx !");
                    bs = sr.ReadLine();
                }
                else
                {
                    string[] arr = s[1].Split('|');
                    assetDepIdxDic[s[0]] = arr;
                    bs = sr.ReadLine();
                }
       
            }

            sr.Close();
            fs.Close();
        }


        /// <summary>
        /// Loads through Resources.Load by path but caches under resName. A second call with the
        /// same name returns the cached object without reloading, even if resPath differs. A null
        /// result is cached too, so later calls return null without trying again.
        /// </summary>
        public Object LoadFromResources(string resName, string resPath)
        {
            if (resName == null || resName == string.Empty)
            {
                Debuger.LogError("Resources name is error!");
                return null;
            }

            if (resName == null || resPath == null || resName == string.Empty || resPath == string.Empty)
            {
                Debuger.LogError("Resources is not find!");
                return null;
            }

            if (!this.resCache.ContainsKey(resName))
            {
                Object o = Resources.Load(resPath);
                this.resCache.Add(resName, o);

                return o;
            }
            else
            {
                Debuger.LogError("Res is already load !");
                return this.resCache[resName];
            }
        }

        /// <summary>
        /// This only says whether the asset is cached, not whether it could be loaded. An empty
        /// name is logged and then gives false.
        /// </summary>
        public bool IsResourceExist(string name)
        {
            if (name == null || name == string.Empty)
            {
                Debuger.LogError("Resources name is error!");
            }
            return this.resCache.ContainsKey(name);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a name that is not cached, so ResMgr checks
        /// IsResourceExist first.
        /// </summary>
        public Object GetExistResource(string name)
        {
            return this.resCache[name];
        }



        public void LoadFromBundleAsync(string resName, LoadBundleCallBack bundleCallBack,string tag)
        {
			if (resName == null || resName == string.Empty)
			{
				Debuger.LogError("Resources path is error!");
				return;
			}

            //检查是否已经加载了
            if (resCache.ContainsKey(resName))
            {
               // On a cache hit the callback runs synchronously, before this method returns.
               bundleCallBack(resCache[resName],tag);
               return;
            }



            string res;

            // A name without an extension is treated as a prefab: "hero" is looked up in the index
            // as "hero.prefab", while the cache key stays "hero".
            if (resName.Contains("."))
            {
                res = resName;
            }
            else
            {
                res = resName + ".prefab";
            }


            if (!this.bundleIdxDic.ContainsKey(res))
            {
                // Returns without calling the callback.
                Debuger.LogError("Res is not in bundle : " + res);
                return;
            }

            string bundlename = this.bundleIdxDic[res];

            //依赖
            if (this.bundleDepIdxDic.ContainsKey(bundlename))
            {
                string[] arr = bundleDepIdxDic[bundlename];

                // Dependency bundles are opened synchronously and counted. The first user opens
                // and stores a bundle with count 1, and each later user only adds one. Example:
                // two resources sharing common.bundle leave its count at 2, and it is unloaded
                // only after both are released.
                foreach (string s in arr)
                {
                    if (depBundleCount.ContainsKey(s))
                    {
                        this.depBundleCount[s] += 1;
                    }
                    else
                    {
                        if (s == null || s == string.Empty) continue;
                        AssetBundle depBundle = this.CreateBundle(s);
                        this.depBundleCount.Add(s, 1);
                        this.assetBundleList.Add(s, depBundle);
                    }
                }
            }

            // At most one asynchronous load per bundle is tracked at a time. The entry is keyed by
            // bundle name and removed when its request completes.
            if (!asyncLoadList.ContainsKey(bundlename))
            {
                AssetBundle assetBundle = this.CreateBundle(bundlename);
                if (assetBundle == null)
                {
                    Debuger.Log(" nul bundle " + bundlename);
                    // The dependency counts taken above are given back, so a failed open holds no
                    // dependency.
                    this.ReleaseDepBundles(bundlename);
                    return;
                }
                AsyncLoadBundle alb = new AsyncLoadBundle();
                alb.BundleName = bundlename;
                alb.tag = tag;
                alb.PrefabName = res;
                alb.resName= resName;
                alb.assetBundle = assetBundle;
                alb.BundleCallBack = bundleCallBack;
                // The asset is requested by its file name inside the bundle. AsyncExcute checks
                // each Update whether the request is done.
                alb.assetBundleRequest = assetBundle.LoadAsync(res, typeof(GameObject));

                asyncLoadList.Add(bundlename, alb);
            }
           
        }
        
        /// <summary>
        /// Undoes one acquisition of each dependency of bundlename. A dependency whose count
        /// reaches zero is unloaded with its loaded objects (Unload(true)) and forgotten. Names
        /// without a count are skipped.
        /// </summary>
        private void ReleaseDepBundles(string bundlename)
        {
            if (!this.bundleDepIdxDic.ContainsKey(bundlename))
            {
                return;
            }
            foreach (string s in bundleDepIdxDic[bundlename])
            {
                if (depBundleCount.ContainsKey(s))
                {
                    this.depBundleCount[s] -= 1;
                    if (depBundleCount[s] == 0)
                    {
                        if (assetBundleList.ContainsKey(s) && assetBundleList[s] != null)
                        {
                            assetBundleList[s].Unload(true);
                        }
                        assetBundleList.Remove(s);
                        depBundleCount.Remove(s);
                    }
                }
            }
        }

        /// <summary>
        /// Queues an asynchronous read of a bundle file. The persistent data copy is used when it
        /// exists. Otherwise only iPhone switches to streaming assets, and other platforms keep the
        /// persistent path.
        /// </summary>
        private void CreateBundleAsync(string resName, string bundlename, CreateBundleCallBack bundleCallBack, string depthBundleName)
        {

            string bundlePath = PlatformDefine.PersistentDataPath() + depthBundleName;
            if (!File.Exists(bundlePath))
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                bundlePath = PlatformDefine.StreamingAssets() + depthBundleName;
            }




            AsyncCreateBundle ac = new AsyncCreateBundle();
            ac.BundleName = bundlename;
            // The "file:" prefix makes WWW read the local file asynchronously.
            ac.www = new WWW("file:" + bundlePath);
            ac.resName = resName;
            ac.BundleCallBack = bundleCallBack;
            ac.DepthBundleName = depthBundleName;
            asynCreateList.Add(ac);
        }

        /// <summary>
        /// Finished requests are collected first and completed in a second loop.
        /// CreateBundleDelegate removes entries from asyncLoadList, and a Dictionary cannot be
        /// changed while it is being enumerated.
        /// </summary>
        private void AsyncExcute()
        {
            List<string> delList = new List<string>();

            foreach (AsyncLoadBundle alb in asyncLoadList.Values)
            {
				if(alb.assetBundleRequest!=null){
	                if (alb.assetBundleRequest.isDone)
	                {
	                    delList.Add(alb.BundleName);
	                }
				}
            }

            for (int i = 0, count = delList.Count; i < count; i++)
            {
                AsyncLoadBundle alb = asyncLoadList[delList[i]];
                CreateBundleDelegate(alb.BundleName);
            }
        }

        /// <summary>
        /// Caches the asset and its bundle under the resource name unless that name is already
        /// cached. It then calls the callback with the asset and stored tag and drops the pending
        /// entry. The callback runs even when the name was already cached, and it receives this
        /// load's asset.
        /// </summary>
        private void CreateBundleDelegate(string bundleName)
        {
            if (asyncLoadList.ContainsKey(bundleName))
            {
               Object o = asyncLoadList[bundleName].assetBundleRequest.asset;
               if (!this.resCache.ContainsKey(asyncLoadList[bundleName].resName))
               {
                   resCache.Add(asyncLoadList[bundleName].resName, o);
                   // The resource's own bundle stays open under the resource name so that
                   // UnLoadRes can unload it later.
                   assetBundleList.Add(asyncLoadList[bundleName].resName, asyncLoadList[bundleName].assetBundle);
               }
                if (asyncLoadList[bundleName].BundleCallBack != null)
                {
                    asyncLoadList[bundleName].BundleCallBack(o, asyncLoadList[bundleName].tag);
                }
                asyncLoadList.Remove(bundleName);
            }
        }


        /// <summary>
        /// Blocking counterpart of LoadFromBundleAsync. It uses the same ".prefab" naming rule and
        /// the same dependency counting, and it caches the asset and bundle under resName.
        /// </summary>
        public Object LoadFromBundle(string resName)
        {
            if (resName == null || resName == string.Empty)
            {
                Debuger.LogError("Resources path is error!");
                return null;
            }

            //检查是否已经加载了
            if (this.resCache.ContainsKey(resName))
            {
                Debuger.LogError("Res is already load !");
                return this.resCache[resName];
            }

            //从bundle中读取
            string res;

            if (resName.Contains("."))
            {
                res = resName;
            }
            else
            {
                res = resName + ".prefab";
            }

            if (!this.bundleIdxDic.ContainsKey(res))
            {
                Debuger.LogError("Res is not in bundle : " + res);
                return null;
            }

            // A bundle still stored under this resource name while its asset is not cached is
            // unloaded with Unload(false), which keeps objects already created from it. This frees
            // the key for the Add below before the bundle is opened again.
            if (this.assetBundleList.ContainsKey(resName))
            {
                if (assetBundleList[resName] != null)
                {
                    assetBundleList[resName].Unload(false);

                }
                assetBundleList.Remove(resName);
            }
            string bundlename = this.bundleIdxDic[res];
            

            //依赖
            if (this.bundleDepIdxDic.ContainsKey(bundlename))
            {
                string[] arr = bundleDepIdxDic[bundlename];

                foreach (string s in arr)
                {
                    if (depBundleCount.ContainsKey(s))
                    {
                        this.depBundleCount[s] += 1;
                    }
                    else
                    {
                        if (s == null || s == string.Empty) continue;
                        AssetBundle depBundle = this.CreateBundle(s);
						
                        this.depBundleCount.Add(s, 1);
                        this.assetBundleList.Add(s, depBundle);
                    }
                }
            }

            AssetBundle assetBundle = this.CreateBundle(bundlename);
            if (assetBundle == null)
            {
                Debuger.Log(" nul bundle " + bundlename);
                this.ReleaseDepBundles(bundlename);
                return null;
            }
            // The asset is looked up by its file name inside the bundle.
            Object o = assetBundle.Load(res);
            
            this.resCache.Add(resName, o);

            this.assetBundleList.Add(resName, assetBundle);

            return o;



        }



        /// <summary>
        /// Only one scene bundle is kept: the previous one is unloaded with all its objects before
        /// the next opens. The file is sceneName + ".unity3d". On success the level of that name is
        /// loaded and the name returned. On failure the result is null and currentSceneBundle is
        /// left null.
        /// </summary>
        public string LoadSceneFromBundle(string sceneName)
        {
            if (sceneName == null || sceneName == string.Empty)
            {
                Debuger.LogError("Scene name is error!");
                return null;
            }

            if (currentSceneBundle != null)
            {
                currentSceneBundle.Unload(true);
            }

            AssetBundle assetBundle = this.CreateBundle(sceneName + ".unity3d");

            this.currentSceneBundle = assetBundle;


            if (assetBundle == null)
            {
                Debuger.LogError("Scene is not in bundle ! " + sceneName);
                return null;
            }
            else
            {
                assetBundle.Load(sceneName);

                Application.LoadLevel(sceneName);


                return sceneName;
            }

        }

        /// <summary>
        /// Finds a bundle file in this order: the persistent data copy if it exists. Otherwise, off
        /// Android, the streaming assets copy is opened as a file. On Android, where streaming
        /// assets sit inside the package, the bytes from PlatformHelper.ReadFile are loaded from
        /// memory. The result can be null, and callers check for that.
        /// </summary>
        private AssetBundle CreateBundle(string bundlename)
        {
            AssetBundle assetBundle = null;

            string bundlePath = PlatformDefine.PersistentDataPath() + bundlename;

            if (File.Exists(bundlePath))
            {
                assetBundle = AssetBundle.CreateFromFile(bundlePath);
            }
            else if (Application.platform != RuntimePlatform.Android)
            {

                assetBundle = AssetBundle.CreateFromFile(PlatformDefine.StreamingAssets() + bundlename);
            }
            else
            {
                assetBundle = AssetBundle.CreateFromMemoryImmediate(PlatformHelper.ReadFile(bundlename));
            }


            return assetBundle;

        }

        /// <summary>
        /// Drops the cached asset and unloads the resource's own bundle (stored under the resource
        /// name) with all its objects. It then releases one count on each dependency bundle and
        /// unloads any that reach zero. A name that is not cached returns early, so unloading twice
        /// does not release dependencies twice.
        /// </summary>
        public void UnLoadRes(string resName)
        {
            if (resName == null || resName == string.Empty)
            {
                Debuger.LogError("UnLoadRes:Resources path is error!");
                return;
            }

            if (!this.resCache.ContainsKey(resName))
            {
                return;
            }

            this.resCache.Remove(resName);
            // The loop breaks right after Remove, so the key collection is not enumerated after
            // the change. The same holds for the two loops below.
            foreach(string key in assetBundleList.Keys)
            {
                if (resName == key)
                {
                    if(assetBundleList[key]!=null)
                        this.assetBundleList[key].Unload(true);
                    assetBundleList.Remove(key);
                    break;
                }
            }
            foreach (string key in wwwCache.Keys)
            {
                if (resName == key)
                {
                    wwwCache[key].assetBundle.Unload(true);
                    wwwCache.Remove(key);
                    break;
                }
            }

            string res;

            if (resName.Contains("."))
            {
                res = resName;
            }
            else
            {
                res = resName + ".prefab";
            }


            


            // A name missing from the index is only logged here, after its cache entry and own
            // bundle are already gone.
            if (!this.bundleIdxDic.ContainsKey(res))
            {
                Debuger.LogError("Res is not in bundle : " + res);
                return;
            }

            string bundlename = this.bundleIdxDic[res];

            if (this.bundleDepIdxDic.ContainsKey(bundlename))
            {
                string[] arr = bundleDepIdxDic[bundlename];

                foreach (string s in arr)
                {
                    if (depBundleCount.ContainsKey(s))
                    {
                        this.depBundleCount[s] -= 1;
                        if (depBundleCount[s] == 0)
                        {
                            foreach (string bundleKey in assetBundleList.Keys)
                            {
                                if (s == bundleKey)
                                {
                                    assetBundleList[bundleKey].Unload(true);
                                    assetBundleList.Remove(bundleKey);
                                    break;
                                }
                            }

                            depBundleCount.Remove(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 卸载所有资源，除了dontRemoveResName中的资源
        /// </summary>
        public void UnLoadAllRes(List<string> dontRemoveResName)
        {
            // Dependency counts are rebuilt from scratch for the resources to keep, then
            // everything else is unloaded. Example: keeping "hud", whose bundle depends on open
            // common.bundle and font.bundle, sets each count to 1. Both survive the bundle sweep
            // below because it skips any key in depBundleCount.
            depBundleCount.Clear();
            for (int i = 0; i < dontRemoveResName.Count; i++)
            {
                string resName = dontRemoveResName[i];
                string res = string.Empty;
                if (resName.Contains("."))
                {
                    res = resName;
                }
                else
                {
                    res = resName + ".prefab";
                }

                string[] arr = null;
                if (bundleDepIdxDic.TryGetValue(bundleIdxDic[res], out arr))
                {
                    foreach (string s in arr)
                    {
                        // Only dependencies that are actually open are counted, so the counts
                        // match bundles that exist.
                        if (!assetBundleList.ContainsKey(s)) continue;
                        if (!depBundleCount.ContainsKey(s))
                        {
                            depBundleCount.Add(s, 0);
                        }
                        depBundleCount[s] += 1;
                    }
                }
                
            }
            

            // Keys are collected first and removed in a separate loop, because a Dictionary cannot
            // be changed during its own enumeration. The same pattern repeats for each collection
            // below.
            List<string> delResList = new List<string>();
            foreach (KeyValuePair<string, Object> kv in resCache)
            {
                if (!dontRemoveResName.Contains(kv.Key))
                {
                    delResList.Add(kv.Key);
                }
            }
            for (int i = 0; i < delResList.Count; i++)
            {
                resCache.Remove(delResList[i]);
            }
            delResList.Clear();

            foreach (string key in assetBundleList.Keys)
            {
                // A bundle survives if it belongs to a kept resource (stored under the resource
                // name) or is a dependency of one.
                if (!dontRemoveResName.Contains(key) && !depBundleCount.ContainsKey(key))
                {
                    delResList.Add(key);
                    if(assetBundleList[key]!=null)
                    this.assetBundleList[key].Unload(true);
                }
            }
            for (int i = 0; i < delResList.Count; i++)
            {
                assetBundleList.Remove(delResList[i]);
            }
            delResList.Clear();

            foreach (string key in wwwCache.Keys)
            {
                if (!dontRemoveResName.Contains(key))
                {
                    wwwCache[key].assetBundle.Unload(true);
                    delResList.Add(key);
                }
            }
            for (int i = 0; i < delResList.Count; i++)
            {
                wwwCache.Remove(delResList[i]);
            }
            delResList.Clear();

            // Pending asynchronous loads for other resources are dropped with their bundles, so
            // their callbacks do not run.
            foreach (KeyValuePair<string, AsyncLoadBundle> kv in asyncLoadList)
            {
                if (!dontRemoveResName.Contains(kv.Value.resName))
                {
                    kv.Value.assetBundle.Unload(true);
                    delResList.Add(kv.Key);
                }
            }
            for (int i = 0; i < delResList.Count; i++)
            {
                asyncLoadList.Remove(delResList[i]);
            }
            delResList.Clear();



            // Frees assets that are no longer referenced, then runs a garbage collection.
            Resources.UnloadUnusedAssets();

            System.GC.Collect();

        }


    }
}
