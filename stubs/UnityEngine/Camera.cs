// Stand-in for the Unity engine (UnityEngine): Camera. It renders nothing; its projections follow its
// transform (position and rotation), its field of view or orthographic size, and the Screen size.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; }
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; }

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		// Half the view's height at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		// Pixels (z: distance in front of the camera).
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = orthographic ? HalfHeight : HalfHeight * local.z;
			if (h == 0f)
				return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, local.z);
			return new Vector3((local.x / (h * Aspect) + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
		}

		// 0..1 across the view (z: distance in front of the camera).
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 screen = WorldToScreenPoint(position);
			return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = orthographic ? HalfHeight : HalfHeight * position.z;
			float x = (position.x / Screen.width * 2f - 1f) * h * Aspect;
			float y = (position.y / Screen.height * 2f - 1f) * h;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
