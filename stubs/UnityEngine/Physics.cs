// Stand-in for the Unity engine (UnityEngine): Physics. There is no physics scene here, only what a ray needs to
// pick an object: a ray hits the nearest enabled collider of an active object on a layer of the mask, each shape
// taken as its box along the world axes (a box collider's box; a character controller's upright box around its
// capsule), scaled with its object; a ray that starts inside a box does not hit it. Triggers work on the same boxes,
// as the game's hits and trigger areas rest on them: after each fixed step, each enabled trigger collider and each
// other collider whose boxes overlap tell both objects OnTriggerEnter (the step they begin to), OnTriggerStay (each
// step after) and OnTriggerExit (the step they part), with the other collider.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// Every layer but "Ignore Raycast".
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
			{
				Vector3 min, max;
				float at;
				if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0 && Box(collider, out min, out max)
					&& Enters(ray, min, max, out at) && at < nearest)
				{
					nearest = at;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * at, collider = collider };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		static bool Box(Collider collider, out Vector3 min, out Vector3 max)
		{
			Vector3 scale = collider.transform.lossyScale, center, size;
			BoxCollider box = collider as BoxCollider;
			CharacterController controller = collider as CharacterController;
			if (box != null)
			{
				center = box.center;
				size = box.size;
			}
			else if (controller != null)
			{
				center = controller.center;
				size = new Vector3(controller.radius * 2f, System.Math.Max(controller.height, controller.radius * 2f), controller.radius * 2f);
			}
			else
			{
				min = max = Vector3.zero;
				return false;
			}
			Vector3 middle = collider.transform.position + Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) * 0.5f;
			half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
			min = middle - half;
			max = middle + half;
			return true;
		}

		// The distance along the ray to where it enters the box (slab by slab).
		static bool Enters(Ray ray, Vector3 min, Vector3 max, out float at)
		{
			float[] origins = { ray.origin.x, ray.origin.y, ray.origin.z }, directions = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lows = { min.x, min.y, min.z }, highs = { max.x, max.y, max.z };
			float enter = 0f, leave = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float origin = origins[axis], direction = directions[axis];
				if (direction == 0f)
				{
					if (origin < lows[axis] || origin > highs[axis])
					{
						at = 0f;
						return false;
					}
					continue;
				}
				float near = (lows[axis] - origin) / direction, far = (highs[axis] - origin) / direction;
				if (near > far)
				{
					float swap = near;
					near = far;
					far = swap;
				}
				enter = System.Math.Max(enter, near);
				leave = System.Math.Min(leave, far);
			}
			at = enter;
			return enter <= leave && enter > 0f;
		}

		internal static void Step()
		{
			Collider.all.RemoveAll(c => c.destroyed);
			Vector3 min, max;
			List<Collider> live = Collider.all.FindAll(c => c.enabled && !c.gameObject.isAsset && c.gameObject.activeInHierarchy && Box(c, out min, out max));
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider trigger in live)
				if (trigger.isTrigger)
					foreach (Collider other in live)
						if (other.gameObject != trigger.gameObject && !now.Contains(new KeyValuePair<Collider, Collider>(other, trigger)) && Overlap(trigger, other))
							now.Add(new KeyValuePair<Collider, Collider>(trigger, other));
			foreach (KeyValuePair<Collider, Collider> pair in now)
				Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair))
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

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 minA, maxA, minB, maxB;
			Box(a, out minA, out maxA);
			Box(b, out minB, out maxB);
			return minA.x <= maxB.x && minB.x <= maxA.x && minA.y <= maxB.y && minB.y <= maxA.y && minA.z <= maxB.z && minB.z <= maxA.z;
		}
	}
}
