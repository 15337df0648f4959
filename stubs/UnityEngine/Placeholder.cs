// Stand-in for the Unity engine (UnityEngine): the stand-in's own asset rules (no Unity API). The game's art
// (prefabs, textures, sounds, bundles) is absent, so:
// - a load finds its asset as a plain file when one exists (a prefab's file names the components of its root,
//   one class name (with field=value settings) a line, and the components of its children as "child/path: Class field=value",
//   an object's layer as "layer=n", an inactive child as "child/path: inactive"; any other file is a TextAsset), and
//   otherwise gets a blank placeholder named after it;
// - on a placeholder object, a component's unset serialized object fields (public or [SerializeField], not
//   [HideInInspector]; and the
//   null elements of its arrays and lists) get a blank placeholder child named after the field carrying that
//   type, before Awake, as the prefab's wiring would have given; its null strings become "", its null arrays and
//   lists empty ones;
// - clones of placeholders are placeholders; on a placeholder a singular GetComponent adds a missing component,
//   GetComponentInChildren a missing one of the prefab's art (Carried), and Transform.Find creates a missing child
//   (see GameObject, Transform).
// Instantiate copies the serialized fields (as above, plus auto-property state) the way Unity's clone does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	static class Placeholder
	{
		const int MaxFillDepth = 8;
		// The components no prefab carries, that the game adds itself (the web view when it finds none, a portal
		// door's room to the doors it makes): GetComponent on a placeholder doesn't add them.
		internal static readonly string[] AddedByCode = { "WebView", "PortalDoorInfo" };
		static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

		internal static Type FindComponentType(string className)
		{
			lock (componentTypes)
			{
				Type found;
				if (componentTypes.TryGetValue(className, out found))
					return found;
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = asm.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
							found = t;
				}
				return componentTypes[className] = found;
			}
		}

		// Finds `name` in `dir` as a plain file (exactly, or with an extension added), else makes a blank asset.
		internal static Object LoadAsset(string dir, string name, Type want)
		{
			if (want == typeof(Object))
				want = null;
			string file = FindFile(dir, name);
			string bare = Path.GetFileNameWithoutExtension(name);
			if (want == null && file == null)
				want = BlankType(Path.GetExtension(name).ToLowerInvariant());
			if (want == typeof(GameObject) || want == null && Path.GetExtension(file) == ".prefab")
				return Prefab(bare, file != null ? File.ReadAllLines(file) : new string[0]);
			if (file != null && (want == null || want == typeof(TextAsset)))
				return new TextAsset(File.ReadAllBytes(file)) { name = bare };
			return Blank(want, bare);
		}

		// What a missing asset is taken for when the caller names no type: by its extension, else a prefab.
		static Type BlankType(string extension)
		{
			switch (extension)
			{
				case ".png": case ".jpg": case ".tga": return typeof(Texture2D);
				case ".mp3": case ".ogg": case ".wav": return typeof(AudioClip);
				case ".txt": case ".xml": case ".bytes": case ".json": return typeof(TextAsset);
				default: return typeof(GameObject);
			}
		}

		static string FindFile(string dir, string name)
		{
			if (dir == null)
				return null;
			string path = Path.Combine(dir, name);
			if (File.Exists(path))
				return path;
			string folder = Path.GetDirectoryName(path);
			if (!Directory.Exists(folder))
				return null;
			string[] matches = Directory.GetFiles(folder, Path.GetFileName(path) + ".*");
			Array.Sort(matches, StringComparer.Ordinal);
			return matches.Length > 0 ? matches[0] : null;
		}

		// A prefab (out of the scene) carrying the named components on its root.
		// A line "Class field=value ..." puts a component on the root, "child/path: Class field=value ..." on that
		// child (made when missing), "layer=n" or "child/path: layer=n" sets that object's layer, and "child/path: inactive"
		// leaves that child inactive (a template); a field is set from text, a number or true/false, or, for an object
		// field, from a path in the prefab (for an array or list of objects, paths separated by commas), a Vector2 from "x,y",
		// a string array from "a,b"; a Vector3 property (a transform's localPosition) from "x,y,z", another property
		// (a label's text) from text.
		static GameObject Prefab(string name, string[] lines)
		{
			GameObject prefab = new GameObject(name, null, true);
			prefab.placeholder = true;
			foreach (string line in lines)
			{
				int colon = line.IndexOf(':');
				string[] words = line.Substring(colon + 1).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				GameObject target = colon < 0 ? prefab : prefab.transform.Search(line.Substring(0, colon).Trim(), true).gameObject;
				if (words[0].StartsWith("layer="))
				{
					target.layer = int.Parse(words[0].Substring(6));
					continue;
				}
				if (words[0] == "inactive")
				{
					target.SetActive(false);
					continue;
				}
				Type type = FindComponentType(words[0]);
				if (type == null)
				{
					Debug.LogWarning("Prefab " + name + ": no component class " + words[0]);
					continue;
				}
				Component component = target.GetComponent(type) ?? target.AddComponent(type);
				for (int i = 1; i < words.Length; i++)
				{
					string[] pair = words[i].Split(new char[] { '=' }, 2);
					FieldInfo field = type.GetField(pair[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					PropertyInfo place = field == null && pair.Length == 2 ? type.GetProperty(pair[0]) : null;
					if (place != null && place.PropertyType == typeof(Vector3))
					{
						string[] xyz = pair[1].Split(',');
						place.SetValue(component, new Vector3(float.Parse(xyz[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[2], System.Globalization.CultureInfo.InvariantCulture)));
					}
					else if (place != null && place.CanWrite && !IsObject(place.PropertyType))
						place.SetValue(component, Convert.ChangeType(pair[1], place.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
					else if (field == null || pair.Length < 2)
						Debug.LogWarning("Prefab " + name + ": no field " + words[i] + " on " + words[0]);
					else if (IsObject(field.FieldType))
						field.SetValue(component, Wire(prefab.transform.Search(pair[1], true).gameObject, field.FieldType));
					else if (IsObject(field.FieldType.IsArray ? field.FieldType.GetElementType() : ListItem(field.FieldType) ?? typeof(string)))
					{
						string[] paths = pair[1].Split(',');
						Type item = field.FieldType.IsArray ? field.FieldType.GetElementType() : ListItem(field.FieldType);
						IList items = field.FieldType.IsArray ? Array.CreateInstance(item, paths.Length) : (IList)Activator.CreateInstance(field.FieldType);
						for (int j = 0; j < paths.Length; j++)
						{
							Object wired = Wire(prefab.transform.Search(paths[j], true).gameObject, item);
							if (field.FieldType.IsArray)
								items[j] = wired;
							else
								items.Add(wired);
						}
						field.SetValue(component, items);
					}
					else if (field.FieldType == typeof(Vector2))
					{
						string[] xy = pair[1].Split(',');
						field.SetValue(component, new Vector2(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture)));
					}
					else
						field.SetValue(component, field.FieldType == typeof(string[]) ? pair[1].Split(',') : Convert.ChangeType(pair[1], field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			return prefab;
		}

		// An object field set in a prefab file names a path in it: the object there, or its component of the field's type.
		static Object Wire(GameObject go, Type type)
		{
			if (type == typeof(GameObject))
				return go;
			return type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
		}

		static Object Blank(Type type, string name)
		{
			if (type == null || type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
				return null;
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = name;
			return blank;
		}

		// The fields Unity would serialize (public or [SerializeField]); with `state`, also the hidden fields
		// behind auto-properties.
		static IEnumerable<FieldInfo> Fields(Type type, bool state)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || state && f.Name.EndsWith("k__BackingField")))
						yield return f;
		}

		// What a lookup in a placeholder's children finds though it is missing there, as the prefab's art: a component of
		// the engine or of NGUI (a renderer, a camera, a widget) or one derived from them, or one of the game's own filed
		// under the editor's component menu (its NGUI buttons). The game's other scripts are only where the game puts
		// them (a speaker's chat bubble): none there gives null, as in Unity.
		internal static bool Carried(Type type)
		{
			if (type.IsAbstract)
				return false;
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.Assembly == typeof(Component).Assembly || t.Assembly.GetName().Name == "NGUI" || t.IsDefined(typeof(AddComponentMenu), false))
					return true;
			return false;
		}

		static bool IsObject(Type t) { return typeof(Object).IsAssignableFrom(t); }

		static Type ListItem(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }

		internal static void Fill(Component c)
		{
			foreach (FieldInfo f in Fields(c.GetType(), false))
			{
				// A field hidden from the inspector is no prefab's wiring: the script sets it.
				if (f.IsDefined(typeof(HideInInspector), false))
					continue;
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				Type item = ft.IsArray ? ft.GetElementType() : ListItem(ft);
				if (ft == typeof(string) && value == null)
					f.SetValue(c, "");
				else if (IsObject(ft) && value == null)
					f.SetValue(c, Make(ft, f.Name, c));
				else if (value == null && item == null && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(ft));
				else if (item != null && IsObject(item))
				{
					IList list = (IList)value ?? (ft.IsArray ? Array.CreateInstance(item, 0) : (IList)Activator.CreateInstance(ft));
					for (int i = 0; i < list.Count; i++)
						if (list[i] == null)
							list[i] = Make(item, f.Name + i, c);
					f.SetValue(c, list);
				}
				else if (item != null && value == null)
					f.SetValue(c, ft.IsArray ? Array.CreateInstance(item, 0) : Activator.CreateInstance(ft));
			}
		}

		static Object Make(Type type, string name, Component owner)
		{
			if (type != typeof(GameObject) && type != typeof(Transform) && (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract))
				return Blank(type, name);
			// The wiring stops where it would repeat itself (a type below one of its own) or runs too deep.
			int depth = 0;
			for (Transform t = owner.transform; t != null && t.gameObject.placeholder; t = t.parent)
				if (++depth > MaxFillDepth || type != typeof(Transform) && t.gameObject.GetComponent(type) != null)
					return null;
			GameObject child = new GameObject(name, owner.transform, false);
			child.placeholder = true;
			if (type == typeof(GameObject))
				return child;
			return type == typeof(Transform) ? child.transform : child.AddComponent(type);
		}

		// Instantiate's field copy; references into the copied tree point at the copy.
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType(), true))
			{
				bool copied;
				object value = Copy(f.GetValue(from), map, 0, out copied);
				if (copied)
					f.SetValue(to, value);
			}
			Behaviour b = from as Behaviour;
			if (b != null)
				((Behaviour)to).enabled = b.enabled;
		}

		// Unity's serialized copy: objects remapped, arrays and lists and [Serializable] classes copied deep;
		// other classes (dictionaries and the like) are not serialized and keep what the new instance has.
		static object Copy(object value, Dictionary<Object, Object> map, int depth, out bool copied)
		{
			copied = true;
			Object obj = value as Object;
			Type t = value == null ? null : value.GetType();
			if (value == null || t.IsPrimitive || t.IsEnum || t.IsValueType || value is string)
				return value;
			if (obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			copied = depth < 7;
			if (!copied)
				return null;
			if (t.IsArray || ListItem(t) != null)
			{
				IList source = (IList)value;
				IList list = t.IsArray ? Array.CreateInstance(t.GetElementType(), source.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < source.Count; i++)
				{
					bool ok;
					object item = Copy(source[i], map, depth + 1, out ok);
					if (t.IsArray)
						list[i] = item;
					else
						list.Add(item);
				}
				return list;
			}
			copied = t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
			if (!copied)
				return null;
			object copy = Activator.CreateInstance(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
				{
					bool ok;
					object v = Copy(f.GetValue(value), map, depth + 1, out ok);
					if (ok)
						f.SetValue(copy, v);
				}
			return copy;
		}
	}
}
