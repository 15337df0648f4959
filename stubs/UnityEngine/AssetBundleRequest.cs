// Stand-in for the Unity engine (UnityEngine): AssetBundleRequest, an asynchronous load; it is done at once.
namespace UnityEngine
{
	public class AssetBundleRequest
	{
		readonly Object loaded;

		internal AssetBundleRequest(Object asset) { loaded = asset; }

		public bool isDone { get { return true; } }
		public Object asset { get { return loaded; } }
	}
}
