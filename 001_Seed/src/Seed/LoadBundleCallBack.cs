namespace Seed
{
    /// <summary>
    /// Called by ResLoader with the asset an asynchronous bundle load produced.
    /// </summary>
    delegate void LoadBundleCallBack(UnityEngine.Object obj, string tag);
}
