using System.Collections.Generic;
using System.IO;

namespace Seed
{
    enum AssetManagerStatus
    {
        Init,
        MoveFilesAssetToExpansion,
        NotEnoughDiskForAssetFiles,
        LoadResIndex,
        Ready,
    }

    /// <summary>
    /// Keeps the downloadable resources up to date: the chunks listed in chunkconfig.txt, each with a
    /// file index on the resource server, and the local index of the files already downloaded.
    /// Chunk 1 must be complete before the game starts; the others load in the background or on
    /// request.
    /// </summary>
    class AssetManager
    {
        private const string LOCAL_INDEX_NAME = "local_res_index.txt";
        private const int FORCE_CHUNK_ID = 1;

        private AssetManagerStatus status = AssetManagerStatus.Init;
        private List<ChunkEntity> chunks = new List<ChunkEntity>();
        private Dictionary<string, CFileInfo> localFiles = new Dictionary<string, CFileInfo>();
        private bool localIndexChanged = false;

        public void Start()
        {
        }

        /// <summary>
        /// Reads the local index and the chunk list, then fetches every chunk's file index. Without a
        /// resource upgrade (a package whose cdnurl.txt names only the server) there are no chunks.
        /// </summary>
        public void Init()
        {
            string localIndex = PlatformDefine.PersistentDataPath() + LOCAL_INDEX_NAME;
            if (File.Exists(localIndex))
            {
                foreach (string line in File.ReadAllLines(localIndex))
                {
                    CFileInfo ff = CFileInfo.CreateFileInfo(line);
                    if (ff != null)
                    {
                        localFiles[ff.name] = ff;
                    }
                }
            }
            chunks.Clear();
            if (PlatformDefine.res_upgrade)
            {
                foreach (string line in File.ReadAllLines(PlatformDefine.PersistentDataPath() + "chunkconfig.txt"))
                {
                    ChunkEntity chunk = ChunkEntity.CreateEntity(line.Trim(), this);
                    if (chunk != null)
                    {
                        chunk.isForceDownLoad = chunk.CHUNK_ID == FORCE_CHUNK_ID;
                        chunks.Add(chunk);
                        chunk.Init();
                    }
                }
            }
            status = AssetManagerStatus.LoadResIndex;
        }

        public bool isInit()
        {
            return status == AssetManagerStatus.Ready;
        }

        public AssetManagerStatus GetStatus()
        {
            return status;
        }

        /// <summary>
        /// The files of the package are copied to persistent storage by ResLoadFlow, so nothing is
        /// left to move here.
        /// </summary>
        public float MoveFilesAssetToExpansionProgress()
        {
            return 1f;
        }

        /// <summary>
        /// Once every index is in, the files still to fetch for chunk 1 must fit the free disk space
        /// the SDK reported (0 when unknown).
        /// </summary>
        public void Update()
        {
            foreach (ChunkEntity chunk in chunks)
            {
                chunk.Update();
            }
            if (status == AssetManagerStatus.LoadResIndex && chunks.TrueForAll(c => c.isInitOver()))
            {
                long need = 0;
                foreach (ChunkEntity chunk in chunks)
                {
                    if (chunk.isForceDownLoad)
                    {
                        need += chunk.UnCompressSizeLeft + chunk.CompressSizeLeft;
                    }
                }
                status = PlatformDefine.diskspace > 0 && need > PlatformDefine.diskspace ? AssetManagerStatus.NotEnoughDiskForAssetFiles : AssetManagerStatus.Ready;
            }
            if (localIndexChanged)
            {
                SaveLocalIndex();
            }
        }

        public bool HasForceDownLoadRes()
        {
            return chunks.Exists(c => c.isForceDownLoad && !c.isDownLoadOver());
        }

        public void StartDownLoadAllForceChunk()
        {
            foreach (ChunkEntity chunk in chunks)
            {
                if (chunk.isForceDownLoad)
                {
                    chunk.StartDownLoad();
                }
            }
        }

        public void StartDownLoadAllBackGroundChunk()
        {
            foreach (ChunkEntity chunk in chunks)
            {
                if (!chunk.isForceDownLoad)
                {
                    chunk.StartDownLoad();
                }
            }
        }

        public void ForceDownloadChunk(int chunkId)
        {
            ChunkEntity chunk = chunks.Find(c => c.CHUNK_ID == chunkId);
            if (chunk != null)
            {
                chunk.isForceDownLoad = true;
                chunk.StartDownLoad();
            }
        }

        /// <summary>
        /// A chunk this client does not know has nothing left to download.
        /// </summary>
        public bool IsChunkDownLoadOver(int chunkId)
        {
            ChunkEntity chunk = chunks.Find(c => c.CHUNK_ID == chunkId);
            return chunk == null || chunk.isDownLoadOver();
        }

        public long RestCompressSizeByDownLoadType(bool force)
        {
            long size = 0;
            foreach (ChunkEntity chunk in chunks)
            {
                if (chunk.isForceDownLoad == force)
                {
                    size += chunk.CompressSizeLeft;
                }
            }
            return size;
        }

        public long AllCompressSizeByDownLoadType(bool force)
        {
            long size = 0;
            foreach (ChunkEntity chunk in chunks)
            {
                if (chunk.isForceDownLoad == force)
                {
                    size += chunk.CompressSizeAll;
                }
            }
            return size;
        }

        public long AlreadyCompressSizeByDownLoadType(bool force)
        {
            long size = 0;
            foreach (ChunkEntity chunk in chunks)
            {
                if (chunk.isForceDownLoad == force)
                {
                    size += chunk.CompressSizeOver;
                }
            }
            return size;
        }

        /// <summary>
        /// A file needs fetching unless the local index holds the same or a newer copy of it.
        /// </summary>
        public bool IsNeedDownLoad(CFileInfo ff)
        {
            CFileInfo local;
            return !localFiles.TryGetValue(ff.name, out local) || !local.isNewThan(ff);
        }

        public void Notification_FileDownLoadOver(CFileInfo ff)
        {
            localFiles[ff.name] = ff;
            localIndexChanged = true;
        }

        public void Notification_ChunkDownLoadOver(ChunkEntity chunk)
        {
            Debuger.Log("chunk download over " + chunk.CHUNK_NAME);
            SaveLocalIndex();
        }

        private void SaveLocalIndex()
        {
            List<string> lines = new List<string>();
            foreach (CFileInfo ff in localFiles.Values)
            {
                lines.Add(ff.strInfo);
            }
            File.WriteAllLines(PlatformDefine.PersistentDataPath() + LOCAL_INDEX_NAME, lines.ToArray());
            localIndexChanged = false;
        }
    }
}
