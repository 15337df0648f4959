// Stand-in for the Unity engine (UnityEngine): AssetBundle, a file of assets. Bundles are absent: a bundle
// stands for the folder its file would be in, and its assets are looked up there as plain files named after
// the asset (see Placeholder for the rules and the blank fallback). A bundle is never null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly string folder;
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		AssetBundle(string path)
		{
			folder = path == null ? null : Directory.Exists(path) ? path : Path.GetDirectoryName(path);
			name = path == null ? "" : Path.GetFileNameWithoutExtension(path);
			loose.Add(this);
		}

		public static AssetBundle CreateFromFile(string path) { return new AssetBundle(path); }

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return new AssetBundle(null); }

		public Object Load(string name) { return Load(name, null); }

		Object Load(string name, Type type)
		{
			string key = name + "|" + type;
			Object asset;
			if (!loaded.TryGetValue(key, out asset) || asset == null)
				loaded[key] = asset = Placeholder.LoadAsset(folder, name, type);
			return asset;
		}

		public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest(Load(name, type)); }

		// With true, the assets loaded from it are destroyed too (clones made from them stay).
		public void Unload(bool unloadAllLoadedObjects)
		{
			loose.Remove(this);
			if (unloadAllLoadedObjects)
				foreach (Object asset in loaded.Values)
					if (asset != null)
						asset.DestroyNow();
			loaded.Clear();
		}
	}
}
