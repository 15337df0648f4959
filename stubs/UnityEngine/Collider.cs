// Stand-in for the Unity engine (UnityEngine): Collider, a shape for physics; it keeps its flags, and its world box
// serves the trigger contacts (see Physics).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal static readonly List<Collider> all = new List<Collider>();

		public Collider() { all.Add(this); }

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The axis-aligned box around the shape in the world, or none for a shape without one.
		internal virtual Bounds? Box() { return null; }

		// The box of local centre `center` and half-size `half` turned and scaled as the object is.
		internal Bounds WorldBox(Vector3 center, Vector3 half)
		{
			half = Vector3.Scale(half, transform.lossyScale);
			Quaternion r = transform.rotation;
			Vector3 x = r * new Vector3(half.x, 0f, 0f), y = r * new Vector3(0f, half.y, 0f), z = r * new Vector3(0f, 0f, half.z);
			Vector3 extents = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
			return new Bounds(transform.TransformPoint(center), extents * 2f);
		}
	}
}
