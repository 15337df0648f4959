/*
 * Holds one resource file's MD5, its uncompressed and zip-compressed sizes and its version, and
 * compares two such records, where a matching MD5 counts as the same file and otherwise the
 * integer version decides.
 */
using UnityEngine;

public class CFileInfo {

    public CFileInfo(string md5, string uncompresssize, string compresssize, string v)
    {
        MD5 = md5;
        // int.Parse throws on text that is not an integer, so every size and version string must
        // be numeric.
        uncompressSize = int.Parse(uncompresssize);
        compressSize = int.Parse(compresssize);
        version = v;
        nVersion = int.Parse(version);
    }

    public string MD5;                  // md5
    public int uncompressSize;          // 解压size
    public int compressSize;             //zip方式压缩size
    public string version;               //版本号
    private int nVersion;

    public int getVersion()
    {
        return nVersion;
    }

    /// <summary>
    /// 是否比对比文件新
    /// </summary>
    /// <param name="fileinfo"> 比较文件</param>
    /// <returns> 返回相同也作为新</returns>
    public bool isNewThan(CFileInfo fileinfo)
    {
        if (this.MD5.Equals(fileinfo.MD5))
            return true;
        else
            return this.nVersion >= fileinfo.getVersion();
    }
    public bool isEqual(CFileInfo fileinfo)
    {
        return (this.MD5.Equals(fileinfo.MD5));//if MD5 same ,it will be same version
    }

    public bool isOldThan(CFileInfo fileinfo)
    {
        if (this.isEqual(fileinfo))
            return false;
        else
            return this.nVersion <= fileinfo.getVersion();
    }
}
