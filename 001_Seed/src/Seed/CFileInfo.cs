/*
 * Describes one downloadable resource file parsed from an index line, compares it with another
 * entry by MD5 and version, and writes its unpacked bytes to disk. CreateFileInfo turns a text
 * line into an instance, a download worker fills uncompressData, and Save writes those bytes under
 * the persistent data path and then drops the buffer. IsUnderBasePath keeps that write inside the
 * base path.
 */
using System;
using System.IO;

namespace Seed
{
    public class CFileInfo
    {
        public string name;

        public string MD5;
        public int uncompressSize;
        public int compressSize;

        public string version;
        /// <summary>
        /// Numeric form of version, parsed once in the constructor; the text form is kept as well
        /// because ChunkEntity uses it as the key that picks a download URL.
        /// </summary>
        private int nVersion;
        /// <summary>
        /// Decompressed file content waiting to be written; Save sets it back to null after a
        /// successful write.
        /// </summary>
        public byte[] uncompressData;
        /// <summary>
        /// Name of the zip this file is packed in; it stays "0" when the index line has only four
        /// fields.
        /// </summary>
        public string ZipIndex = "0";
        public string strInfo = string.Empty;

        /// <summary>
        /// int.Parse throws FormatException on non-numeric size or version text, so a malformed
        /// line fails here instead of producing null.
        /// </summary>
        public CFileInfo(string filename, string md5, string uncompresssize, string compresssize, string v, string fileinfostr)
        {
            name = filename;
            MD5 = md5;
            uncompressSize = int.Parse(uncompresssize);
            compressSize = int.Parse(compresssize);
            version = v;
            nVersion = int.Parse(version);
            strInfo = fileinfostr;
        }

        public CFileInfo(string filename, string md5, string uncompresssize, string compresssize, string v,string zipIndex, string fileinfostr)
        {
            name = filename;
            MD5 = md5;
            uncompressSize = int.Parse(uncompresssize);
            compressSize = int.Parse(compresssize);
            version = v;
            nVersion = int.Parse(version);
            ZipIndex = zipIndex;
            strInfo = fileinfostr;
        }
        /// <summary>
        /// Parses "name:md5|uncompressedSize|compressedSize|version", with an optional fifth zip
        /// index field. Example: "a.ab:H|100|40|3" has four fields and uses the first constructor.
        /// A name containing ':' splits into three parts and returns null, and so does any other
        /// field count.
        /// </summary>
        public static CFileInfo CreateFileInfo(string fileinfostr)
        {
            if (null == fileinfostr)
            {
                return null;
            }
            string[] temp = fileinfostr.Split(new char[] { ':' });
            if (2 != temp.Length)
            {
                return null;
            }
            string[] fileinfo = temp[1].Split(new char[] { '|' });
            // Shows the file name and hash on the loading screen when the resource log option is
            // on.
            if(Main.Instance.showResDownLoadLog && LoadingWithProgressBar.Instance != null)
            {
                LoadingWithProgressBar.Instance.tips.text = temp[0] + '\n' + fileinfo[0];
            }
            if (fileinfo.Length == 4)
            {
                return new CFileInfo(temp[0], fileinfo[0], fileinfo[1], fileinfo[2], fileinfo[3], fileinfostr);
            }
            else if (fileinfo.Length == 5)
            {
                return new CFileInfo(temp[0], fileinfo[0], fileinfo[1], fileinfo[2], fileinfo[3], fileinfo[4], fileinfostr);
            }
            return null;
        }
        public int getVersion()
        {
            return nVersion;
        }

        /// <summary>
        /// Returns true without writing anything when there is no data. Returns false and logs when
        /// the target resolves outside the base path or when the write throws.
        /// </summary>
        public bool Save()
        {
            try
            {
                if (null == uncompressData)
                {
                    return true;
                }
                
                string basePath = PlatformDefine.PersistentDataPath();
                string filePath = basePath + name;
                if (!IsUnderBasePath(basePath, filePath))
                {
                    Debuger.Log(" cfile info save error " + name);
                    return false;
                }
                // FileMode.Create replaces any existing file with the same name.
                FileStream filestream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                filestream.Write(uncompressData, 0, uncompressData.Length);
                filestream.Close();
                uncompressData = null;
                return true;
            }
            catch
            {
                Debuger.Log(" cfile info save error " + name);
                return false;
            }
        }

        /// <summary>
        /// Resolves both paths and checks, ordinally, that the full target starts with the full
        /// base. An empty base means the current directory with a trailing separator. Example: base
        /// "/data/" and name "../x" resolve to "/x", which does not start with "/data/", so the
        /// result is false.
        /// </summary>
        private static bool IsUnderBasePath(string basePath, string filePath)
        {
            string root;
            if (string.IsNullOrEmpty(basePath))
            {
                root = Path.GetFullPath(".");
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
            }
            else
            {
                root = Path.GetFullPath(basePath);
            }
            string full = Path.GetFullPath(filePath);
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when ".zip" appears anywhere after the first character of the name; a name that
        /// begins with ".zip" does not count.
        /// </summary>
        public bool isZip()
        {
            return name.IndexOf(".zip") > 0;
        }

        /// <summary>
        /// True when the hashes match or when this version is at least the other's, so equal
        /// versions with different hashes also return true.
        /// </summary>
        public bool isNewThan(CFileInfo fileinfo)
        {
            if (MD5.Equals(fileinfo.MD5))
            {
                return true;
            }

            if (nVersion >= fileinfo.getVersion())
            {
                return true;
            }

            return false;
        }
        public bool isEqual(CFileInfo fileinfo)
        {
            return (MD5.Equals(fileinfo.MD5));
        }

        /// <summary>
        /// True only when the hashes differ and this version is at most the other's.
        /// </summary>
        public bool isOldThan(CFileInfo fileinfo)
        {
            if (isEqual(fileinfo))
            {
                return false;
            }

            if (nVersion <= fileinfo.getVersion())
            {
                return true;
            }

            return false;
        }
    }
}
