/*
 * Downloads one chunk of resources through a small state machine that Update drives. Init moves to
 * LoadResIndex, which fetches the chunk's index file, decides which files or zips still need
 * fetching, and returns to Idle with isInited set. StartDownLoad then moves to LoadResEntity,
 * where each Update hands queued files to a pool of CompressEntity workers, collects finished or
 * failed ones, and reports files to the AssetManager. SetStatus runs the end step of the old state
 * before the start step of the new one, and every chunk shares the static THREAD_COUNTER.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Seed
{
    internal class ChunkEntity
    {
        public int CHUNK_ID = 0;
        public string CHUNK_NAME = string.Empty;

        /// <summary>
        /// Pool size; it is overwritten from PlatformDefine.downloadthread each time downloading
        /// starts.
        /// </summary>
        private int COPY_THREAD_NUM = 5;
        /// <summary>
        /// Number of busy workers across all chunks, because the field is static.
        /// PushFileToUsedList stops dispatching while it is above one unless isForceDownLoad is
        /// set.
        /// </summary>
        static int	THREAD_COUNTER = 0;
        public string RES_INDEX_NAME = string.Empty;
        public string CHUNK_DESCRIPTION = string.Empty;

        private DownLoadStatus downloadstatus = DownLoadStatus.Idle;
		
		public long CompressSizeAll = 0;
		/// <summary>
		/// Bytes already finished plus the bytes each active worker has received so far for its
		/// current file.
		/// </summary>
		public long CompressSizeOver {
			get {
				long overs = compressSizeOver;
				foreach(ResLoadEntity entity in UsedLoadEntityList){
					overs += entity.hasrecvbyte;
				}
				return overs;
			}
		}

        public long UnCompressSizeAll = 0;
        public long CompressSizeLeft = 0;
        public long UnCompressSizeLeft = 0;

        /// <summary>
        /// Compressed bytes of files that were already present or have fully downloaded; it is set
        /// to CompressSizeAll when the chunk finishes.
        /// </summary>
        public long compressSizeOver = 0;
        public long UnCompressSizeOver = 0;

        /// <summary>
        /// When true, PushFileToUsedList ignores the shared THREAD_COUNTER limit.
        /// </summary>
        public bool isForceDownLoad = false;

        /// <summary>
        /// Workers move between these two lists: free ones wait in the first, and ones with a file
        /// in flight sit in the second.
        /// </summary>
        List<ResLoadEntity> FreeLoadEntityList = new List<ResLoadEntity>();
        List<ResLoadEntity> UsedLoadEntityList = new List<ResLoadEntity>();

        /// <summary>
        /// Queue of files or zips still to fetch; CompressSizeLeft and UnCompressSizeLeft hold its
        /// totals.
        /// </summary>
        List<CFileInfo> LeftDownLoadFileList = new List<CFileInfo>();

        WWW www;
        bool isInited = false;
        public AssetManager assetMgnager;

        /// <summary>
        /// Parses "id:indexName|chunkName|description", and missing trailing fields stay empty. A
        /// line without exactly one ':' returns null, and a non-numeric id makes int.Parse throw.
        /// </summary>
        static public ChunkEntity CreateEntity(string chunkStr, AssetManager mgr)
        {
            string[] resEntity = chunkStr.Split(new char[] { ':' });
            if (resEntity.Length != 2)
            {
                return null;
            }
            string[] eIndo = resEntity[1].Split(new char[] { '|' });

            if (eIndo.Length <= 0)
            {
                return null;
            }

            string _CHUNK_NAME = string.Empty;
            string _RES_INDEX_NAME = string.Empty;
            string _CHUNK_DESCRIPTION = string.Empty;

            if (eIndo.Length >= 1)
            {
                _RES_INDEX_NAME = eIndo[0];
            }
            if (eIndo.Length >= 2)
            {
                _CHUNK_NAME = eIndo[1];
            }
            if (eIndo.Length >= 3)
            {
                _CHUNK_DESCRIPTION = eIndo[2];
            }
            return new ChunkEntity(mgr, int.Parse(resEntity[0]), _RES_INDEX_NAME, _CHUNK_NAME, _CHUNK_DESCRIPTION);
        }


        public ChunkEntity(AssetManager mgr, int chunkid, string resindexfilename, string chunkname, string chunkdesc)
        {
            CHUNK_ID = chunkid;
            RES_INDEX_NAME = resindexfilename;
            CHUNK_NAME = chunkname;
            CHUNK_DESCRIPTION = chunkdesc;
			isForceDownLoad = false;
            assetMgnager = mgr;
        }

        public bool isInitOver()
        {
            return isInited;
        }
        /// <summary>
        /// Complete only when nothing is queued, no worker is busy and the state is Idle.
        /// </summary>
        public bool isDownLoadOver()
        {
            return (0 >= LeftDownLoadFileList.Count && 0 >= UsedLoadEntityList.Count && DownLoadStatus.Idle == downloadstatus);
        }

        /// <summary>
        /// Clears isInited so StartDownLoad does nothing until the index has been loaded again.
        /// </summary>
        public void Init()
        {
            isInited = false;
            SetStatus(DownLoadStatus.LoadResIndex);
        }

        public void StartDownLoad()
        {
            if (!isInited)
            {
                return;
            }
            // A chunk stopped by an error can be restarted here, because the failed file was put
            // back in the queue.
            if (DownLoadStatus.Idle == downloadstatus || DownLoadStatus.Error == downloadstatus)
            {
                SetStatus(DownLoadStatus.LoadResEntity);
            }
        }

        public void StopDownLoad()
        {
            if (!isInited)
            {
                return;
            }
            // Leaving LoadResEntity runs LoadResEntityEnd, which returns every active file to the
            // queue.
            if (DownLoadStatus.LoadResEntity == downloadstatus)
            {
                SetStatus(DownLoadStatus.Idle);
            }
        }
        public bool isDownLoading()
        {
            return (DownLoadStatus.LoadResEntity == downloadstatus);
        }
        public bool isIdleing()
        {
            return (DownLoadStatus.Idle == downloadstatus);
        }
        public bool isDownLoadError()
        {
            return (DownLoadStatus.Error == downloadstatus);
        }

        public void Update()
        {
            switch (downloadstatus)
            {
                case DownLoadStatus.LoadResIndex: LoadResIndexing(); break;
                case DownLoadStatus.LoadResEntity: LoadResEntitying(); break;
                default: break;
            }
        }

        /// <summary>
        /// Setting the current state again still runs its end step and then its start step.
        /// Example: going from LoadResEntity to Error runs LoadResEntityEnd and requeues every
        /// active file before downloadstatus changes.
        /// </summary>
        public void SetStatus(DownLoadStatus nStatus)
        {
            switch (downloadstatus)
            {
                case DownLoadStatus.LoadResIndex: LoadResIndexEnd(); break;
                case DownLoadStatus.LoadResEntity: LoadResEntityEnd(); break;
                default: break;
            }
			
			
            downloadstatus = nStatus;
			
            switch (downloadstatus)
            {
                case DownLoadStatus.LoadResIndex: LoadResIndexStart(); break;
                case DownLoadStatus.LoadResEntity: LoadResEntityStart(); break;
                default: break;
            }
        }

        /// <summary>
        /// Resets every size counter and the queue before requesting the index, so loading the
        /// index again starts the totals from zero.
        /// </summary>
        public void LoadResIndexStart()
        {
            CompressSizeAll = 0;
            UnCompressSizeAll = 0;
            CompressSizeLeft = 0;
            UnCompressSizeLeft = 0;
            compressSizeOver = 0;
            UnCompressSizeOver = 0;
			
            LeftDownLoadFileList.Clear();
			
			www = new WWW( PlatformDefine.res_url + RES_INDEX_NAME);
        }
        /// <summary>
        /// Polled each Update until the request finishes. On a request error isInited stays false,
        /// so the chunk cannot download until Init is called again.
        /// </summary>
        public void LoadResIndexing()
        {
            if (null == www || !www.isDone)
            {
				return;
			}
            if (!String.IsNullOrEmpty(www.error))
            {
                Debuger.Log(www.error);
                PlatformDefine.SendErrorMsg(GAMEERROR.SERVER_RES_INDEX_ERROR);
                SetStatus(DownLoadStatus.Idle);
                return;
            }
			
            // Works in three passes. The first sorts index lines into zips and bundles. The second
            // picks, for each bundle that needs fetching, either the bundle itself or the zip
            // named by its ZipIndex. The third queues each chosen zip once.
            Dictionary<string, CFileInfo> zipFileDic = new Dictionary<string, CFileInfo>();
            Dictionary<string, CFileInfo> bundleFileDic = new Dictionary<string, CFileInfo>();
            Dictionary<string, CFileInfo> srcFileDic = new Dictionary<string, CFileInfo>();
            string[] ffArray = www.text.Split(new char[] { '\n' });
            for (int i = 0; i < ffArray.Length; i++)
            {
                CFileInfo ff = CFileInfo.CreateFileInfo(ffArray[i]);
                if (null == ff)
                {
                    continue;
                }
				
                if (!ff.isZip())
                {
                    // Bundles that are already up to date count as finished at once, both in the
                    // totals and in compressSizeOver.
                    if (!assetMgnager.IsNeedDownLoad(ff))
                    {
                        compressSizeOver += ff.compressSize;
                        UnCompressSizeOver += ff.uncompressSize;
                        AddChunkFile(ff);
                    }
                    else
                    {
                        bundleFileDic[ff.name] = ff;
                    }
                }
                else
                {
                    srcFileDic[ff.name] = ff;
                }
            }
			
            foreach (CFileInfo ff in bundleFileDic.Values)
            {
                // A bundle is queued on its own when no zip in this index has the name in its
                // ZipIndex, or when slowdownload is on.
                if (!srcFileDic.ContainsKey(ff.ZipIndex) || PlatformDefine.slowdownload)
                {
                    AddChunkFile(ff);
                    AddDownLoadLeftFile(ff);
                    Debuger.Log(" assetManager.AddDownLoadLeftFile bundle " + ff.name);
                }
                else
                {
                    // Keyed by zip name so that several bundles in one zip queue it once. Example:
                    // if b1 and b2 both name pack.zip, pack.zip is queued once, and its sizes
                    // enter the totals instead of the bundles' sizes.
                    zipFileDic[srcFileDic[ff.ZipIndex].name] = srcFileDic[ff.ZipIndex];
                }
            }
			
            foreach (CFileInfo ff in zipFileDic.Values)
            {
                AddChunkFile(ff);
                AddDownLoadLeftFile(ff);
                Debuger.Log(" assetManager.AddDownLoadLeftFile zip" + ff.name);
            }
			
            isInited = true;
            SetStatus(DownLoadStatus.Idle);
        }

        public void LoadResIndexEnd()
        {
            Debuger.Log("LoadResIndexEnd" + RES_INDEX_NAME);
            // Dropping the request lets a later LoadResIndexStart create a new one, and
            // LoadResIndexing treats null as not ready.
            www = null;
        }

        public void LoadResEntityStart()
        {
            COPY_THREAD_NUM = PlatformDefine.downloadthread;
            Debuger.Log("LoadResEntityStart" + RES_INDEX_NAME);
            // Workers are created only when the free list is empty. Later starts reuse the pool,
            // because LoadResEntityEnd returns every active worker to the free list. The timing
            // fields below are reset only when the pool is created.
            if (FreeLoadEntityList.Count > 0)
            {
                return;
            }
            last_freetime = DateTime.Now.Ticks;
            all_freetime = 0;
            starttime = DateTime.Now.Ticks;
            for (int i = 0; i < COPY_THREAD_NUM; ++i)
            {
                ResLoadEntity entityData = new CompressEntity(this);
                FreeLoadEntityList.Add(entityData);
            }
        }
        public long starttime;
        public long all_freetime;
        public long last_freetime;

        public long last_output_log_time = 0;
        /// <summary>
        /// Builds a tab-separated table of per-worker counts and times. Unless force is true, it
        /// runs at most once every 30,000,000 ticks (three seconds). Tick values are divided by
        /// 10,000,000 to give whole seconds. Active workers also show their file name and the
        /// fraction received; 20 of 40 bytes prints ".50".
        /// </summary>
        public void outputlog(bool force = false)
        {
            if(!force && (DateTime.Now.Ticks - last_output_log_time < 30000000) )
            {
                return;
            }
            last_output_log_time = DateTime.Now.Ticks;
            string restartlog = "threadid\t\t" + "files\t\t"+ "download\t\t" + "decompress\t\t" + "md5\t\t" + "write\t\t" + "freetime\n";
            for(int i = 0; i < FreeLoadEntityList.Count; i++)
            {
                restartlog += FreeLoadEntityList[i].id.ToString()+"\t\t" + 
                    FreeLoadEntityList[i].downloadfiles+"\t\t"+
                    FreeLoadEntityList[i].all_tdownload/10000000+"\t\t" + 
                    FreeLoadEntityList[i].all_tdecomproess/10000000 + "\t\t" + 
                    FreeLoadEntityList[i].all_tmd5/10000000 + "\t\t" +                    
                    FreeLoadEntityList[i].all_twrite / 10000000 +"\t\t" +
                    FreeLoadEntityList[i].all_tfreetime / 10000000+"\n";
            }
            for(int i = 0; i < UsedLoadEntityList.Count; i++)
            {
                restartlog += UsedLoadEntityList[i].id.ToString() + "\t\t" +
                    UsedLoadEntityList[i].downloadfiles + "\t\t" +
                    UsedLoadEntityList[i].all_tdownload / 10000000 + "\t\t" +
                    UsedLoadEntityList[i].all_tdecomproess / 10000000 + "\t\t" +
                    UsedLoadEntityList[i].all_tmd5 / 10000000 + "\t\t" +
                    UsedLoadEntityList[i].all_twrite / 10000000 + "\t\t"
                    + UsedLoadEntityList[i].all_tfreetime / 10000000 + "\t\t"
                    + UsedLoadEntityList[i].fileinfo.name + "\t\t"
                    + ((float)UsedLoadEntityList[i].hasrecvbyte / (float)UsedLoadEntityList[i].fileinfo.compressSize).ToString("#.00") +  "\n";
            }
            Debuger.Log("no freeentity time :" + all_freetime/ 10000000+"\n" + "all download bytes :" + compressSizeOver.ToString()  + "\nall download times :" + (DateTime.Now.Ticks - starttime) / 10000000 +"\n"+ restartlog);
        }
        /// <summary>
        /// Called on every Update while downloading. When nothing is queued or active, it reports
        /// the chunk done, sets compressSizeOver to the full total and returns to Idle. Otherwise
        /// it dispatches new work and then collects finished workers.
        /// </summary>
        public void LoadResEntitying()
        {
            if (GetLeftDownLoadFileCount() <= 0 && UsedLoadEntityList.Count <= 0)
            {
                ChunkDownLoadOver();
                compressSizeOver = CompressSizeAll;
                SetStatus(DownLoadStatus.Idle);
                outputlog(true);
                return;
            }
            outputlog();
            PushFileToUsedList();
            PopFileFromUsedList();
            GC.Collect();
        }

        public void LoadResEntityEnd()
        {
            Debuger.Log("LoadResEntityEnd");
            // Empties the active list from its end. Each worker moves to the free list and its
            // file goes back to the queue, and i is reset to the new count after each removal
            // until the list is empty.
            int i = UsedLoadEntityList.Count;
            while (i-- > 0)
            {
                ResLoadEntity entity = UsedLoadEntityList[i];
                FreeLoadEntityList.Add(entity);
                AddDownLoadLeftFile(entity.fileinfo);
                UsedLoadEntityList.RemoveAt(i);
                THREAD_COUNTER--;
                i = UsedLoadEntityList.Count;
            }
        }
        CFileInfo GetLeftDownLoadFile(int index)
        {
            return LeftDownLoadFileList[index];
        }
        int GetLeftDownLoadFileCount()
        {
            return LeftDownLoadFileList.Count;
        }
        /// <summary>
        /// Adding and removing together keep CompressSizeLeft and UnCompressSizeLeft equal to the
        /// sums over the queue.
        /// </summary>
        void AddDownLoadLeftFile(CFileInfo ff)
        {
            LeftDownLoadFileList.Add(ff);
            CompressSizeLeft += ff.compressSize;
            UnCompressSizeLeft += ff.uncompressSize;
        }
        void RemoveDownLoadLeftFile(int index)
        {
            CompressSizeLeft -= LeftDownLoadFileList[index].compressSize;
            UnCompressSizeLeft -= LeftDownLoadFileList[index].uncompressSize;
            LeftDownLoadFileList.RemoveAt(index);
        }
        /// <summary>
        /// Adds to the chunk totals only; it does not queue anything.
        /// </summary>
        void AddChunkFile(CFileInfo ff)
        {
            CompressSizeAll += ff.compressSize;
            UnCompressSizeAll += ff.uncompressSize;
        }

        /// <summary>
        /// Pairs free workers with queued files, up to the smaller of the two counts, taking both
        /// from the same index while counting down. Example: 3 queued files and 5 free workers give
        /// count 3, so worker 2 gets file 2, worker 1 gets file 1 and worker 0 gets file 0, while
        /// workers 3 and 4 stay free.
        /// </summary>
        private void PushFileToUsedList()
        {
            if (!isForceDownLoad && (THREAD_COUNTER > 1))
            {
                return;
            }
            int lefts = GetLeftDownLoadFileCount();
            int freecount = FreeLoadEntityList.Count;
            // With no free worker, the time since last_freetime is added to all_freetime, which
            // outputlog reports.
            if(freecount <= 0)
            {
                all_freetime += DateTime.Now.Ticks - last_freetime;
                last_freetime = DateTime.Now.Ticks;
            }
            int count = (lefts < freecount ? lefts : freecount);
            while (count-- > 0)
            {
                ResLoadEntity entity = FreeLoadEntityList[count];
                FreeLoadEntityList.RemoveAt(count);


                entity.fileinfo = GetLeftDownLoadFile(count);
                RemoveDownLoadLeftFile(count);
                UsedLoadEntityList.Add(entity);

                THREAD_COUNTER++;
                // A file whose version has an entry in ResUrlList is fetched from that base URL;
                // any other file comes from res_url.
                if(PlatformDefine.ResUrlList.ContainsKey(entity.fileinfo.version))
                {
                    entity.StartDownloadDataAsync(PlatformDefine.ResUrlList[entity.fileinfo.version] + entity.fileinfo.name);
                }
                else
                {
                    entity.StartDownloadDataAsync(PlatformDefine.res_url + entity.fileinfo.name);
                }
            }
        }
        private void PopFileFromUsedList()
        {
            // Scans from the end, and after any removal i resets to the new count, so the scan
            // starts over. When an error moves the chunk to Error, LoadResEntityEnd empties this
            // list and the loop ends.
            int i = UsedLoadEntityList.Count;
            while (i-- > 0)
            {
                ResLoadEntity entity = UsedLoadEntityList[i];
                // A failed file is always put back in the queue. Any error other than a plain
                // download failure, including a cancel or a hash mismatch, also stops the whole
                // chunk in the Error state.
                if (entity.isError())
                {
                    FreeLoadEntityList.Add(entity);
                    UsedLoadEntityList.RemoveAt(i);
                    THREAD_COUNTER--;
                    AddDownLoadLeftFile(entity.fileinfo);
                    if (ResLoadEntity.DOWNLOADERROR != entity.errorid)
                    {
                        SetStatus(DownLoadStatus.Error);
                    }
                    i = UsedLoadEntityList.Count;
                    continue;
                }
                if (!entity.isDone())
                {
                    continue;
                }
                FreeLoadEntityList.Add(entity);
                // A plain file is reported as itself. For a zip, each file the worker unpacked and
                // listed in ffList is reported instead.
                if (!entity.fileinfo.isZip())
                {
                    assetMgnager.Notification_FileDownLoadOver(entity.fileinfo);
                }
                else
                {
                    foreach (CFileInfo ff in entity.ffList)
                    {
                        assetMgnager.Notification_FileDownLoadOver(ff);
                    }
                }
                entity.clearFilInfos();
                UsedLoadEntityList.RemoveAt(i);
                THREAD_COUNTER--;
                // Moves this file's bytes from the in-flight part of CompressSizeOver to the
                // finished part, now that the worker has left the active list.
                compressSizeOver += entity.fileinfo.compressSize;
                i = UsedLoadEntityList.Count;
            }
        }

        private void ChunkDownLoadOver()
        {
            assetMgnager.Notification_ChunkDownLoadOver(this);
        }
    }
}
