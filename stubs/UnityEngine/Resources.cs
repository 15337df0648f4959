// Stand-in for the Unity engine (UnityEngine): Resources, assets built into the player. They are looked up as
// plain files under Application.dataPath/Resources (see Placeholder for the rules and the blank fallback).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset) || asset == null)
				loaded[path] = asset = Placeholder.LoadAsset(Path.Combine(Application.dataPath, "Resources"), path, null);
			return asset;
		}

		public static void UnloadUnusedAssets() { }
	}
}
