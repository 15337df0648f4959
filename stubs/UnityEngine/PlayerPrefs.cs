// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, small settings kept across runs, in the file
// PlayerPrefs.json under Application.persistentDataPath (written on each change).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					prefs = new Dictionary<string, object>();
					if (File.Exists(loadedFrom))
						foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom)))
							prefs[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString();
				}
				return prefs;
			}
		}

		static void Set(string key, object value)
		{
			lock (typeof(PlayerPrefs))
			{
				Prefs[key] = value;
				Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
				// Each change rewrites the whole file at once, while Unity writes its preferences
				// to disk only on PlayerPrefs.Save or when the application quits.
				File.WriteAllText(loadedFrom, JsonSerializer.Serialize(prefs));
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
	}
}
