namespace Seed
{
    /// <summary>
    /// Called by ResMgr when an asynchronous Instantiate is done, with the tag it was given.
    /// </summary>
    delegate void InstantiateCallBack(string resName, UnityEngine.Object obj, string tag);
}
