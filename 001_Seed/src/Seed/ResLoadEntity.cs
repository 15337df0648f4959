/*
 * Download workers built on WebClient. ChunkEntity assigns a CFileInfo, calls
 * StartDownloadDataAsync and then polls status each frame, while CompressEntity's event handlers
 * set that status. A finished download is LZMA-decompressed and checked against the index MD5,
 * then either saved at once or kept in memory; a zip is split into the files it holds. The timing
 * fields collect per-worker totals that ChunkEntity prints in its log.
 */
using UnityEngine;
using System.IO;
using System;
using System.Security.Cryptography;
using System.Net;
using System.Collections.Generic;
using System.Threading;

namespace Seed
{
    class ResLoadEntity : WebClient
    {
        /// <summary>
        /// Static counter that supplies each new worker's id.
        /// </summary>
        public static int Ref = 0;

        /// <summary>
        /// Codes stored in status; ChunkEntity acts only on ERROR and DONE, through isError and
        /// isDone.
        /// </summary>
        public static int IDLE = 0;
        public static int DOWNLOADING = 1;
        public static int ERROR = 2;
        public static int DONE = 3;
        public static int DOWNLOAD_OVER = 4;
        public static int CANCELED = 0;

        /// <summary>
        /// Codes for errorid. DOWNLOADERROR is the only code after which ChunkEntity keeps the
        /// chunk downloading.
        /// </summary>
        public static int UNKNOWN = -1;
        public static int DISKFULL = 1;
        public static int DISCONNECT = 2;
        public static int UNZIPERROR = 3;
        public static int CHECKMD5ERROR = 4;
        public static int WRITEFILEERROR = 5;
        public static int SERVERERROR = 6;
        public static int DOWNLOADERROR = 7;
        public System.Threading.Thread saveThread;
        public int id = 0;
        public int status = IDLE;
        public int errorid = UNKNOWN;

        public ChunkEntity parentChunk;
        public CFileInfo fileinfo = null;
        /// <summary>
        /// Bytes received for the current file. The progress event updates it, and it is reset when
        /// a download starts or is cancelled.
        /// </summary>
        public long hasrecvbyte = 0;
		
        /// <summary>
        /// Each t* field holds a start tick count while its step runs and the step's length once it
        /// ends. The matching all_* field sums those lengths over successful files. tfreetime marks
        /// when the worker last finished a file, so the next start adds the idle gap to
        /// all_tfreetime.
        /// </summary>
        public long all_tfreetime = 0;
        public long tfreetime = 0;

        public long all_tdownload = 0;
        public long tdownload = 0;

        public long all_tdecomproess = 0;
        public long tdecomproesss = 0;

        public long all_tmd5 = 0;
        public long tmd5 = 0;

        public long all_twrite = 0;
        public long twrite = 0;
        public long downloadfiles = 0;

        /// <summary>
        /// Files unpacked from a zip download; ChunkEntity reports each one and then clears the
        /// list.
        /// </summary>
        public List<CFileInfo> ffList = new List<CFileInfo>();
        public ResLoadEntity()
        {
            id = Ref++;
        }

        public ResLoadEntity(ChunkEntity entity)
        {
            parentChunk = entity;
            id = Ref++;
        }
        public void addFileInfo(CFileInfo ff)
        {
            ffList.Add(ff);
        }

        public void clearFilInfos()
        {
            ffList.Clear();
        }

        /// <summary>
        /// Resets the received count and the status even when no request was running.
        /// </summary>
        public void Cancel()
        {
            if (IsBusy)
            {
                CancelAsync();
            }
            hasrecvbyte = 0;
            status = IDLE;
        }

        /// <summary>
        /// Clears the received count and marks the worker busy before the request is issued. The
        /// idle gap is counted only after a first successful file, when tfreetime is nonzero.
        /// </summary>
        public void StartDownloadDataAsync(string url)
        {
            hasrecvbyte = 0;
            status = DOWNLOADING;
            tdownload = System.DateTime.Now.Ticks;
            if (tfreetime > 0)
            {
                all_tfreetime += System.DateTime.Now.Ticks - tfreetime;
            }
            DownloadDataAsync(new System.Uri(url));
        }

        public bool isError()
        {
            return (ResLoadEntity.ERROR == status);
        }

        public bool isDone()
        {
            return (ResLoadEntity.DONE == status);
        }
    }

    class CompressEntity : ResLoadEntity
    {
        public CompressEntity()
        {
            id = Ref++;
        }
        /// <summary>
        /// Only this constructor attaches the event handlers, so a worker made with the
        /// parameterless one never reports progress or completion.
        /// </summary>
        public CompressEntity(ChunkEntity entity)
        {
            parentChunk = entity;
            id = Ref++;
            DownloadProgressChanged += DownloadCompressDataProgressChanged;
            DownloadDataCompleted += new DownloadDataCompletedEventHandler(DownloadCompressDataCompleted);
        }

        private static void DownloadCompressDataProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            CompressEntity entity = ((CompressEntity)sender);
            if (null != entity)
            {
                // BytesReceived is cumulative, so hasrecvbyte holds the latest count reported
                // for this download.
                entity.hasrecvbyte = e.BytesReceived;
            }
        }
        /// <summary>
        /// Checks run in order: a cancel gives CANCELED and a transport error gives DOWNLOADERROR.
        /// After that, decompression, the hash check and writing each set their own code if they
        /// fail. Only a full pass sets DONE.
        /// </summary>
        private static void DownloadCompressDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            CompressEntity entity = ((CompressEntity)sender);
            if (null == entity)
            {
                return;
            }
            if (e.Cancelled)
            {
                entity.errorid = CANCELED;
                entity.status = ERROR;
                return;
            }

            if (null != e.Error)
            {
                Debuger.Log("e.Error.Message " + e.Error.Message);
                entity.errorid = DOWNLOADERROR;
                entity.status = ERROR;
                return;
            }
            if (null != e.Result)
            {
                byte[] uncompressData = null;
                try
                {
                    entity.tdownload = System.DateTime.Now.Ticks - entity.tdownload;
                    entity.tdecomproesss = System.DateTime.Now.Ticks;
                    uncompressData = LzmaHelper.Decompress(e.Result);
                    entity.tdecomproesss = System.DateTime.Now.Ticks - entity.tdecomproesss;
                }
                catch
                {
                    entity.errorid = UNZIPERROR;
                    entity.status = ERROR;
                    Debuger.LogError("unzp error!!!");
                    return;
                }

                //md5
                MD5 md5 = MD5.Create();
                entity.tmd5 = System.DateTime.Now.Ticks;
                byte[] fileMD5 = md5.ComputeHash(uncompressData);
                entity.tmd5 = System.DateTime.Now.Ticks - entity.tmd5;
                // BitConverter gives upper-case hex pairs joined by '-', so once the dashes are
                // removed the string has 32 upper-case characters. The case-sensitive Equals
                // therefore needs the index hash in the same case.
                string nMD5 = System.BitConverter.ToString(fileMD5);
                nMD5 = nMD5.Replace("-", string.Empty);
                if (!entity.fileinfo.MD5.Equals(nMD5) )
                {
                    entity.errorid = CHECKMD5ERROR;
                    entity.status = ERROR;
                    return;
                }

                try
                {
                    entity.twrite = System.DateTime.Now.Ticks;
                    if (!entity.fileinfo.isZip())
                    {
                        CFileInfo ff = entity.fileinfo;
                        // With immediatelywrite, Save writes the bytes and releases them at once;
                        // otherwise a copy stays on the CFileInfo for a later write.
                        if (PlatformDefine.immediatelywrite)
                        {
                            ff.uncompressData = uncompressData;
                            ff.Save();
                        }
                        else
                        {
                            ff.uncompressData = (byte[])uncompressData.Clone();
                        }
                    }
                    else
                    {
                        // A zip body is a run of records. Each record is a length-prefixed index
                        // line, read with ReadString, followed by that file's uncompressSize
                        // bytes. Reading stops when a line does not parse or when ReadString
                        // throws at the end of the stream.
                        MemoryStream ms = new MemoryStream(uncompressData);
                        BinaryReader reader = new BinaryReader(ms);
                        string orgString = reader.ReadString();
                        CFileInfo nff = CFileInfo.CreateFileInfo(orgString);
                        while (null != nff)
                        {
                            // add file index
                            entity.addFileInfo(nff);

                            if (PlatformDefine.immediatelywrite)
                            {
                                nff.uncompressData = reader.ReadBytes(nff.uncompressSize);
                                nff.Save();
                            }
                            else
                            {
                                nff.uncompressData = (byte[])reader.ReadBytes(nff.uncompressSize).Clone();
                            }

                            try
                            {
                                orgString = reader.ReadString();
                                nff = CFileInfo.CreateFileInfo(orgString);
                            }
                            catch
                            {
                                break;
                            }
                        }
                        reader.Close();
                        ms.Close();
                        Debuger.Log("download zip success " + entity.fileinfo.name);
                    }
                    entity.twrite = System.DateTime.Now.Ticks - entity.twrite;

                    // The totals and the file count grow only when the whole file has succeeded.
                    entity.all_tdownload += entity.tdownload;
                    entity.all_tdecomproess += entity.tdecomproesss;
                    entity.all_tmd5 += entity.tmd5;
                    entity.all_twrite += entity.twrite;
                    entity.downloadfiles++;
                    entity.tfreetime = System.DateTime.Now.Ticks;
                    Debuger.Log("zip success " + entity.fileinfo.name);
                    entity.status = DONE;
                }
                catch (Exception ex)
                {
                    // A full disk is recognised only by that text in the exception message. Any
                    // other failure while writing or unpacking becomes WRITEFILEERROR.
                    if (ex.Message.IndexOf("Disk full") >= 0)
                    {
                        entity.errorid = DISKFULL;
                    }
                    else
                    {
                        entity.errorid = WRITEFILEERROR;
                    }
                    entity.status = ERROR;
                    Debuger.Log("=======22" + ex.ToString());
                }
                GC.Collect();
            }
        }
    }
}
