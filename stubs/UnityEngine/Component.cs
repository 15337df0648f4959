// Stand-in for the Unity engine (UnityEngine): Component, a part attached to a GameObject.
namespace UnityEngine
{
	/// <summary>
	/// Passes lookups, messages and the name to the GameObject in go; DestroyNow tears a component
	/// down once and drops it from that object's list, refusing a Transform.
	/// </summary>
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

		public Animation animation { get { return go.animation; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }

		// Messages from the object: it became active / inactive in the hierarchy, or is being destroyed.
		internal virtual void Activated() { }
		internal virtual void Deactivated() { }
		internal virtual void TearDown() { destroyed = true; }

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (this is Transform)
			{
				Debug.LogError("a Transform is not destroyed: " + name);
				return;
			}
			TearDown();
			go.components.RemoveAll(c => ReferenceEquals(c, this));
		}
	}
}
