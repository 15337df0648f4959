/*
 * Prepares local data files and then loads game data, as a state machine whose state changes all
 * go through SetStatus. On Android it asks the platform for the list of packaged files. Each file
 * missing from the persistent path is copied through a pool of ten WWW loaders. A fixed set of
 * core files is copied next, and finally the database, bundle index and skill info are loaded.
 * Other platforms go straight to that last step. WaitFlow drives the copying each frame and
 * returns true only in the LoadData state.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace Seed
{
    class ResLoadFlow : SeedFlow
    {
        /// <summary>
        /// This is set when EnterFlow starts, not when loading ends, so a second EnterFlow call
        /// returns without redoing the work.
        /// </summary>
        public bool isResLoadFinishied;
        /// <summary>
        /// One download slot: the WWW request reading a file from streaming assets, and the name
        /// the file is saved under in the persistent path.
        /// </summary>
        private class ResLoadEntity
        {
            public CFileInfo fileinfo = null;
            public WWW loader = null;
            public string resName = string.Empty;
        }

        List<ResLoadEntity> NecessaryFiles = new List<ResLoadEntity>(); // 当前需要复制的文件
        /// <summary>
        /// Idle slots. Ten are created when the move stage starts, and all three lists are cleared
        /// when that stage ends.
        /// </summary>
        List<ResLoadEntity> FreeLoadEntityList = new List<ResLoadEntity>();
        /// <summary>
        /// Slots with a request in flight. A slot goes back to the free list when its request
        /// completes or fails.
        /// </summary>
        List<ResLoadEntity> UsedLoadEntityList = new List<ResLoadEntity>();
        List<string> needmovefileinfoList = new List<string>();
        /// <summary>
        /// Holds the size of the move list when moving began. It is the denominator of the progress
        /// value.
        /// </summary>
        int needremovefilescount = 0;

        private ResLoadStatus m_CurrentStatus;

        public ResLoadFlow()
        {
        }

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : RoleLoadFlow");
            if (isResLoadFinishied)
            {
                return;
            }
            isResLoadFinishied = true;

            // Creates the persistent PlatformHelper host if no object named "platform" exists yet.
            // The asset list request goes through this host.
            if (GameObject.Find("platform") == null)
            {
                Debuger.Log("ResLoadFlow Create EmptyGameObject PlatformHelper");
                GameObject platform = new GameObject();
                platform.name = "platform";
                platform.AddComponent<PlatformHelper>();
                UnityEngine.Object.DontDestroyOnLoad(platform);
                Main.UnDestoryedObjects.Add(platform);
            }

            // Only Android copies streaming assets to the persistent path. Elsewhere the copy
            // stages are skipped.
            if (Application.platform == RuntimePlatform.Android)
            {
                SetStatus(ResLoadStatus.GainStreamingAssetFiles);
            }
            else
            {
                SetStatus(ResLoadStatus.LoadData);
            }

        }
        /// <summary>
        /// Called each frame. The move and copy stages make progress here. GainStreamingAssetFiles
        /// only waits for the platform callback.
        /// </summary>
        public override bool WaitFlow()
        {
            switch (m_CurrentStatus)
            {
                case ResLoadStatus.MoveFilesAssetToExpansion:
                    MoveFilesAssetToExpansioning();
                    break;
                case ResLoadStatus.CopyNecessaryFiles:
                    CopyNecessaryFilesing();
                    break;
                case ResLoadStatus.LoadData:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the End handler of the state being left, stores the new state, then runs the Start
        /// handler of the new one. Setting LoadData runs LoadDataStart at once, so off Android the
        /// data load happens inside EnterFlow.
        /// </summary>
        public void SetStatus(ResLoadStatus nStatus)
        {
            switch (m_CurrentStatus)
            {
                case ResLoadStatus.GainStreamingAssetFiles:
                    GainStreamingAssetFilesEnd();
                    break;
                case ResLoadStatus.MoveFilesAssetToExpansion:
                    MoveFilesAssetToExpansionEnd();
                    break;
                case ResLoadStatus.CopyNecessaryFiles:
                    CopyNecessaryFilesEnd();
                    break;
            }

            m_CurrentStatus = nStatus;

            switch (m_CurrentStatus)
            {
                case ResLoadStatus.GainStreamingAssetFiles:
                    GainStreamingAssetFilesStart();
                    break;
                case ResLoadStatus.MoveFilesAssetToExpansion:
                    MoveFilesAssetToExpansionStart();
                    break;
                case ResLoadStatus.CopyNecessaryFiles:
                    CopyNecessaryFilesStart();
                    break;
                case ResLoadStatus.LoadData:
                    LoadDataStart();
                    break;
            }
        }

        public void CopyNecessaryFilesStart()
        {
            Debuger.Log("ResLoad CopyNecessaryFilesStart");
            // Each core file is queued only if it is absent from the persistent path, so an
            // existing copy is never overwritten.
            string[] copyFileNames = { "static.db", "dynamic.db", "res_idx.pfb_idx", "bundler_dep.dep_idx", "asset_dep.asset_dep_idx", "standalone_skillInfo.bundle" };

            for (int i = 0; i < copyFileNames.Length; i++)
            {
                if (File.Exists(PlatformDefine.PersistentDataPath() + copyFileNames[i])) continue;

                var loadentity = new ResLoadEntity();
                loadentity.fileinfo = null;

                loadentity.loader = new WWW(PlatformDefine.wwwStreamingAssets() + copyFileNames[i]);
                loadentity.resName = copyFileNames[i];
                NecessaryFiles.Add(loadentity);
            }
        }

        public void CopyNecessaryFilesing()
        {
            // The queue is empty when every file already existed or every request has been
            // handled. The flow then moves on to LoadData.
            if (NecessaryFiles.Count <= 0)
            {
                SetStatus(ResLoadStatus.LoadData);
                return;
            }
            // At most one file is written or dropped per frame. Removing an item inside foreach
            // would break the enumerator, so the loop breaks right after each Remove.
            foreach (var item in NecessaryFiles)
            {
                if (string.IsNullOrEmpty(item.loader.error))
                {
                    WWW loader = item.loader;
                    if (loader.isDone)
                    {
                        FileStream fs = new FileStream(PlatformDefine.PersistentDataPath() + item.resName, FileMode.Create, FileAccess.Write);
                        BinaryWriter br = new BinaryWriter(fs);
                        br.Write(loader.bytes);
                        br.Close();
                        fs.Close();

                        NecessaryFiles.Remove(item);
                        break;
                    }
                }
                else
                {
                    // A request with an error is dropped with no file written, so the queue still
                    // drains.
                    NecessaryFiles.Remove(item);
                    break;
                }
            }
        }

        public void CopyNecessaryFilesEnd()
        {
            Debuger.Log("ResLoad CopyNecessaryFilesEnd");
        }


        /// <summary>
        /// 获取安装包的files文本
        /// </summary>
        void GainStreamingAssetFilesStart()
        {
            needmovefileinfoList.Clear();
            // 因为要处理两件事，先关联进度条
            SceneMgr.ShowLoadingWithProgressBar();
            SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[3]);
            Debuger.Log("ResLoad GainStreamingAssetFilesStart");
            // The platform replies asynchronously, and that handler moves the state on. Meanwhile
            // WaitFlow does nothing in this state.
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.ASSETS, GainStreamingAssetFilesing);
            PlatformHelper.call(PlatformHelper.PlatformFunName.assets.ToString());
        }

        void GainStreamingAssetFilesing(Boomlagoon.JSON.JSONObject obj)
        {
            // The reply is a '|'-separated list of names that are appended to the streaming assets
            // path. If no string comes back, the move list stays empty.
            string files = obj.GetString("files");
            if (files != null)
            {
                var fileinfostr = files.Split('|');
                foreach (var item in fileinfostr)
                {
                    string prefabBundleFileName = PlatformDefine.PersistentDataPath() + item;
                    // Empty segments are skipped; for example, "a||b|" yields only a and b. Files
                    // already present are not copied again.
                    if (item.Length > 0 && !File.Exists(prefabBundleFileName))
                    {
                        needmovefileinfoList.Add(item);
                    }
                }
            }
            SetStatus(ResLoadStatus.MoveFilesAssetToExpansion);
        }

        void GainStreamingAssetFilesEnd()
        {
            Debuger.Log("ResLoad GainStreamingAssetFilesEnd");
        }

        void MoveFilesAssetToExpansionStart()
        {
            Debuger.Log("ResLoad MoveFilesAssetToExpansionStart");
            needremovefilescount = needmovefileinfoList.Count;
            // With nothing to move, no slots are made, and the first WaitFlow call goes straight
            // to CopyNecessaryFiles.
            if (needmovefileinfoList.Count > 0)
            {
                SceneMgr.SetLoadingWithProgressBarValue(0.01f);
                SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[2]);
                // 采用由于固定10个线程加载
                for (int i = 0; i < 10; ++i)
                {
                    FreeLoadEntityList.Add(new ResLoadEntity());
                }
            }
        }
        void MoveFilesAssetToExpansioning()
        {
            // The stage ends only when no names remain and no request is in flight.
            if (needmovefileinfoList.Count <= 0 && UsedLoadEntityList.Count <= 0)
            {
                SetStatus(ResLoadStatus.CopyNecessaryFiles);
                return;
            }

            // 取最小
            int needMoveCount = needmovefileinfoList.Count;
            int free = FreeLoadEntityList.Count;
            // Starts as many requests as there are both names and free slots. For example, 25
            // names and 10 free slots start 10 requests and leave 15 names.
            int tmp_count = needMoveCount < free ? needMoveCount : free;
            // Indices are taken in descending order. Each RemoveAt is at a higher index than the
            // ones still to come, so those indices stay valid.
            while (tmp_count-- > 0)
            {
                var item = FreeLoadEntityList[tmp_count];
                FreeLoadEntityList.RemoveAt(tmp_count);
                string resName = needmovefileinfoList[tmp_count];
                needmovefileinfoList.RemoveAt(tmp_count);
                item.loader = new WWW(PlatformDefine.wwwStreamingAssets() + resName);
                item.resName = resName;
                UsedLoadEntityList.Add(item);
            }


            int used = UsedLoadEntityList.Count;
            // Scans the in-flight slots from the end. After a removal the index resets to the new
            // count, so the scan restarts and each remaining slot is still checked.
            while (used-- > 0)
            {
                ResLoadEntity item = UsedLoadEntityList[used];

                if (string.IsNullOrEmpty(item.loader.error))
                {
                    WWW loader = item.loader;
                    if (loader.isDone == true)
                    {
                        UsedLoadEntityList.RemoveAt(used);
                        FreeLoadEntityList.Add(item);
                        used = UsedLoadEntityList.Count;
                        string prefabBundleFileName = PlatformDefine.PersistentDataPath() + item.resName;
                        FileStream fs = new FileStream(prefabBundleFileName, FileMode.Create, FileAccess.Write);
                        BinaryWriter br = new BinaryWriter(fs);
                        br.Write(loader.bytes);
                        br.Close();
                        fs.Close();
                        item.loader = null;
                    }
                }
                else
                {
                    // A failed file is returned to the pool without a retry. The file stays
                    // missing, but the progress value counts it as handled.
                    UsedLoadEntityList.RemoveAt(used);
                    FreeLoadEntityList.Add(item);
                    used = UsedLoadEntityList.Count;
                    item.loader = null;
                }
            }

            // Progress counts names already handed to a loader; for example, 40 total with 10 left
            // shows 0.75. The count cannot be zero here, because the empty case returned earlier.
            SceneMgr.SetLoadingWithProgressBarValue(1 - (float)(needmovefileinfoList.Count) / needremovefilescount);
        }
        void MoveFilesAssetToExpansionEnd()
        {
            Debuger.Log("ResLoad MoveFilesAssetToExpansionEnd");
            SceneMgr.SetLoadingWithProgessBarTitle(PlatformDefine.splash_lang[3]);
            // Clearing the pools drops the slots as well, so a later move stage starts with a
            // fresh set of ten.
            needmovefileinfoList.Clear();
            FreeLoadEntityList.Clear();
            UsedLoadEntityList.Clear();
        }

        public void LoadDataStart()
        {
            Debuger.Log("ResLoadFlow EnterFlow");

            App.game.dataBaseMgr.InitDB();
            Debuger.Log("InitDB Over");
            App.game.resMgr.ReadBundleIdx();
            Debuger.Log("ReadBundleIdx Over");
            SkillInfoManager.ParseSKillInfo();
            Debuger.Log("ParseSKillInfo Over");
        }
    }
}
