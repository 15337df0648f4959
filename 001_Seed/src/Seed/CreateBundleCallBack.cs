namespace Seed
{
    /// <summary>
    /// Kept by ResLoader with a pending read of a bundle file.
    /// </summary>
    delegate void CreateBundleCallBack(UnityEngine.Object bundle, string resName);
}
