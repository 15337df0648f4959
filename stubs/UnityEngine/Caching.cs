// Stand-in for the Unity engine (UnityEngine): Caching, the cache of downloaded bundles (none here).
namespace UnityEngine
{
	public static class Caching
	{
		public static bool CleanCache() { return true; }
	}
}
