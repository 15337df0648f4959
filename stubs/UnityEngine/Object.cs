// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object: identity, name,
// destroyed-equals-null, Instantiate (a deep copy with references inside the copy remapped), Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string objectName = "";
		internal bool destroyed;

		// Objects outside the scene that FindObjectsOfType still finds (loaded asset bundles).
		internal static readonly List<Object> loose = new List<Object>();

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		internal static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool deadA = Dead(a), deadB = Dead(b);
			return deadA || deadB ? deadA && deadB : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Dead(o); }

		public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Unity's clone: a GameObject or Component copies its whole hierarchy (the clone sits at the root of the
		// scene and wakes up at once); any other object is copied field by field.
		public static Object Instantiate(Object original)
		{
			if (Dead(original))
				throw new ArgumentException("Instantiate of nothing");
			GameObject go = original as GameObject;
			Component component = original as Component;
			if (go == null && component == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.id = ++lastId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = GameObject.CloneTree(go ?? component.gameObject, map);
			return go != null ? clone : map[component];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		// The object goes at the end of the frame (of the first frame at least t seconds later).
		public static void Destroy(Object obj, float t)
		{
			if (!Dead(obj))
				PlayerLoop.QueueDestroy(obj, Time.time + t);
		}

		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

		public static void DestroyImmediate(Object obj)
		{
			if (!Dead(obj))
				obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			Component component = target as Component;
			GameObject go = component != null ? component.gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		// Active scene objects of the type (GameObjects, components), and loaded bundles.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject root in GameObject.sceneRoots.ToArray())
				foreach (GameObject go in root.Tree())
				{
					if (!go.activeInHierarchy)
						continue;
					if (type.IsInstanceOfType(go))
						found.Add(go);
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							found.Add(c);
				}
			foreach (Object o in loose)
				if (type.IsInstanceOfType(o))
					found.Add(o);
			return found.ToArray();
		}
	}
}
