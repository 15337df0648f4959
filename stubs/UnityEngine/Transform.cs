// Stand-in for the Unity engine (UnityEngine): Transform, the place of an object in the hierarchy and its
// local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
			set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
			set { localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Internal in this stub, while lossyScale and root are public properties in Unity.
		/// </summary>
		internal Vector3 lossyScale { get { return parentTr == null ? localScl : Vector3.Scale(parentTr.lossyScale, localScl); } }

		internal Transform root { get { return parentTr == null ? this : parentTr.root; } }

		/// <summary>
		/// Internal in this stub, while Unity's TransformPoint and InverseTransformPoint are
		/// public.
		/// </summary>
		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localRot * Vector3.Scale(localScl, p) + localPos;
			return parentTr == null ? inParent : parentTr.TransformPoint(inParent);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTr == null ? p : parentTr.InverseTransformPoint(p);
			return Vector3.Scale(Inverse(localScl), Quaternion.Inverse(localRot) * (inParent - localPos));
		}

		// A zero scale (hidden templates) maps everything to the origin rather than to infinity.
		static Vector3 Inverse(Vector3 s)
		{
			return new Vector3(s.x == 0f ? 0f : 1f / s.x, s.y == 0f ? 0f : 1f / s.y, s.z == 0f ? 0f : 1f / s.z);
		}

		// Unity 4's setter: the object keeps its world position, rotation and scale under the new parent.
		public Transform parent
		{
			get { return parentTr; }
			set
			{
				if (ReferenceEquals(value, parentTr) || ReferenceEquals(value, this))
					return;
				for (Transform p = value; p != null; p = p.parentTr)
					if (p == this)
					{
						Debug.LogError("Setting the parent of " + name + " would make it its own ancestor");
						return;
					}
				Vector3 worldPos = position, worldScale = lossyScale;
				Quaternion worldRot = rotation;
				if (parentTr != null)
					Detach();
				else
					GameObject.sceneRoots.RemoveAll(g => ReferenceEquals(g, gameObject));
				if (value != null)
					Attach(value);
				else if (!gameObject.isAsset)
					GameObject.sceneRoots.Add(gameObject);
				position = worldPos;
				rotation = worldRot;
				localScl = parentTr == null ? worldScale : Vector3.Scale(worldScale, Inverse(parentTr.lossyScale));
				gameObject.Refresh();
			}
		}

		internal void Attach(Transform p)
		{
			parentTr = p;
			p.children.Add(this);
		}

		internal void Detach()
		{
			parentTr.children.RemoveAll(c => ReferenceEquals(c, this));
			parentTr = null;
		}

		internal void CopyPose(Transform from)
		{
			localPos = from.localPos;
			localRot = from.localRot;
			localScl = from.localScl;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// A child by name or by path ("a/b"), inactive ones too. On a placeholder a missing child is made.
		public Transform Find(string name) { return Search(name, gameObject.placeholder); }

		public Transform FindChild(string name) { return Find(name); }

		internal Transform Search(string path, bool create)
		{
			Transform at = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in at.children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null && create && part.Length > 0)
				{
					GameObject made = new GameObject(part, at, false);
					made.placeholder = true;
					next = made.transform;
				}
				if (next == null)
					return null;
				at = next;
			}
			return at;
		}

		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation(dir);
		}

		// Over a copy of the children, so the loop may move or destroy them.
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
