// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene with its components.
// Scene objects wake up (Awake, OnEnable) when they are active; loaded prefabs (assets) never do.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// The roots of the scene, in creation order.
		internal static readonly List<GameObject> sceneRoots = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		readonly Transform tr;
		bool activeFlag = true;
		internal bool awake;       // whether the components were last told the object is active (activeInHierarchy)
		internal bool isAsset;     // a loaded prefab or part of one: out of the scene, never woken
		internal bool placeholder; // stands in for missing art (see Placeholder)
		internal bool keepOnLoad;  // DontDestroyOnLoad

		public int layer;
		public string tag = "Untagged";
		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null, false) { }

		// A child made by the engine itself (placeholders, clones): it belongs where its parent belongs.
		internal GameObject(string name, Transform parent, bool asset)
		{
			this.name = name;
			isAsset = parent != null ? parent.gameObject.isAsset : asset;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (parent != null)
				tr.Attach(parent);
			else if (!isAsset)
				sceneRoots.Add(this);
			awake = activeInHierarchy;
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return !isAsset && activeFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		// Unity 4's old flag: reads activeInHierarchy, writes like SetActive.

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			if (activeFlag == value)
				return;
			activeFlag = value;
			Refresh();
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject go in Tree())
				go.activeFlag = state;
			Refresh();
		}

		// Tells the components of this object and its children when they became active or inactive.
		internal void Refresh()
		{
			bool now = activeInHierarchy;
			if (now != awake && !destroyed)
			{
				awake = now;
				foreach (Component c in components.ToArray())
				{
					if (c.destroyed)
						continue;
					if (now)
						c.Activated();
					else
						c.Deactivated();
					if (activeInHierarchy != now)
						break; // a message changed it again, and that change has told everyone
				}
			}
			foreach (Transform child in tr.children.ToArray())
				child.gameObject.Refresh();
		}

		// This object and all below it, parents first.
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in tr.children.ToArray())
				foreach (GameObject go in child.gameObject.Tree())
					yield return go;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// By class name, looked up in the loaded assemblies.
		public Component AddComponent(string className)
		{
			Type type = Placeholder.FindComponentType(className);
			if (type == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(type);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (require.required != null && GetComponent(require.required) == null)
					AddComponent(require.required);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (placeholder)
				Placeholder.Fill(c);
			if (awake && !c.destroyed)
				c.Activated();
			return c;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		// On a placeholder a missing component is added, as the missing prefab would have carried it.
		public T GetComponent<T>() where T : Component
		{
			Component c = GetComponent(typeof(T));
			if (c == null && placeholder && !typeof(T).IsAbstract && Array.IndexOf(Placeholder.AddedByCode, typeof(T).Name) < 0)
				c = AddComponent(typeof(T));
			return (T)c;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (GameObject go in Tree())
				if (go.activeInHierarchy || go.isAsset)
				{
					Component c = go.GetComponent(typeof(T));
					if (c != null)
						return (T)c;
				}
			return placeholder && Placeholder.Carried(typeof(T)) ? (T)AddComponent(typeof(T)) : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Tree())
				if (includeInactive || go.activeInHierarchy || go.isAsset)
					foreach (Component c in go.components)
						if (!c.destroyed && c is T)
							found.Add((T)c);
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method of that name on every script of this object; inactive objects get no messages.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					received |= mb.Message(methodName, value, true);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("no receiver for " + methodName + " on " + name);
		}

		// Active scene objects by name, or by path ("a/b") from a root.
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject root in sceneRoots.ToArray())
				foreach (GameObject go in path.Length > 1 ? new GameObject[] { root } : root.Tree())
				{
					if (go.name != path[0] || !go.activeInHierarchy)
						continue;
					Transform found = path.Length > 1 ? go.tr.Search(path[1], false) : go.tr;
					if (found != null && found.gameObject.activeInHierarchy)
						return found.gameObject;
				}
			return null;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			TearDown();
			if (tr.parent != null)
				tr.Detach();
			sceneRoots.RemoveAll(g => ReferenceEquals(g, this));
		}

		void TearDown()
		{
			foreach (Transform child in tr.children.ToArray())
				child.gameObject.TearDown();
			for (int i = components.Count - 1; i >= 0; i--)
				components[i].TearDown();
			destroyed = true;
		}

		// Instantiate: copies the tree of `original` (components and their serialized fields, with references
		// into the tree pointed at the copy), fills a placeholder's empty fields, then wakes the copy.
		internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject clone = CopyTree(original, null, map);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from != null && !(from is Transform))
					Placeholder.CopyFields(from, (Component)pair.Value, map);
			}
			foreach (GameObject go in clone.Tree())
				if (go.placeholder)
					foreach (Component c in go.components.ToArray())
						Placeholder.Fill(c);
			foreach (GameObject go in clone.Tree())
				go.isAsset = false;
			sceneRoots.Add(clone);
			clone.Refresh();
			return clone;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, parent, true);
			copy.activeFlag = original.activeFlag;
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.isStatic = original.isStatic;
			copy.placeholder = original.placeholder;
			copy.tr.CopyPose(original.tr);
			map[original] = copy;
			map[original.tr] = copy.tr;
			foreach (Component c in original.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					cc.go = copy;
					copy.components.Add(cc);
					map[c] = cc;
				}
			foreach (Transform child in original.tr.children)
				CopyTree(child.gameObject, copy.tr, map);
			return copy;
		}
	}
}
