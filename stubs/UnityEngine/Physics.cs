// Stand-in for the Unity engine (UnityEngine): Physics. There is no physics scene here: rays hit nothing and nothing
// is pushed. Triggers do work, as the game's hits and trigger areas rest on them: after each fixed step, each enabled
// trigger collider on an active object and each other collider whose boxes (a BoxCollider's box, a
// CharacterController's upright capsule taken as a box) overlap tell both objects OnTriggerEnter (the step they begin
// to), OnTriggerStay (each step after) and OnTriggerExit (the step they part), with the other collider.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray, out hitInfo, distance); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance);
		}

		internal static void Step()
		{
			Collider.all.RemoveAll(c => c.destroyed);
			List<Collider> live = Collider.all.FindAll(c => c.enabled && !c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy && c.Box().HasValue);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider trigger in live)
				if (trigger.isTrigger)
					foreach (Collider other in live)
						if (other.gameObject != trigger.gameObject && !(other.isTrigger && now.Contains(new KeyValuePair<Collider, Collider>(other, trigger))) && Overlap(trigger.Box().Value, other.Box().Value))
							now.Add(new KeyValuePair<Collider, Collider>(trigger, other));
			foreach (KeyValuePair<Collider, Collider> pair in now)
				Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && !pair.Key.destroyed && !pair.Value.destroyed)
					Tell(pair, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell(KeyValuePair<Collider, Collider> pair, string message)
		{
			if (!pair.Key.destroyed && !pair.Value.destroyed)
				pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
			if (!pair.Key.destroyed && !pair.Value.destroyed)
				pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center;
			return Mathf.Abs(d.x) <= a.extents.x + b.extents.x && Mathf.Abs(d.y) <= a.extents.y + b.extents.y && Mathf.Abs(d.z) <= a.extents.z + b.extents.z;
		}
	}
}
