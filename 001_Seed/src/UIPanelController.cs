using UnityEngine;

/// <summary>
/// Drag-scroll container on a clipped UIPanel. Dragging moves trans along one axis between top and
/// bottom (whichever is smaller is the lower limit); after a drag it keeps sliding and slows down,
/// and calls finishEventCallBack when it comes to rest.
/// </summary>
public class UIPanelController : MonoBehaviour
{
	public delegate void FinishEvent();

	// GuideMgr turns dragging off while a guide step runs.
	public static bool CanDrag = true;

	public Transform trans;				//items are parented here
	public Transform Arrow_bottom;
	public bool isVertical = true;
	public float top = 0;
	public float bottom = 0;
	public FinishEvent finishEventCallBack;

	private float inertia = 0;
	private bool dragged = false;

	public void OnDrag(Vector2 delta)
	{
		if (!CanDrag)
		{
			return;
		}
		inertia = isVertical ? delta.y : delta.x;
		dragged = true;
		Move(inertia);
	}

	/// <summary>
	/// Scrolls by delta at once, without sliding on afterwards.
	/// </summary>
	public void OnDragCantInertia(Vector2 delta)
	{
		inertia = 0;
		Move(isVertical ? delta.y : delta.x);
	}

	public void SetItemsPos(Vector2 pos)
	{
		inertia = 0;
		trans.localPosition = new Vector3(pos.x, pos.y, trans.localPosition.z);
		Move(0);
	}

	public void SetBottom(float value)
	{
		bottom = value;
	}

	/// <summary>
	/// Lets the list scroll just far enough to show items of the given total length past the
	/// panel's clip size.
	/// </summary>
	public void SetBottomByObjsTotalLength(float length)
	{
		Vector4 clip = GetComponent<UIPanel>().clipRange;
		if (isVertical)
		{
			bottom = System.Math.Max(0, length - clip.w);
		}
		else
		{
			bottom = Mathf.Min(0, clip.z - length);
		}
	}

	void Update()
	{
		// The slide starts in the first frame without a drag.
		if (dragged || inertia == 0)
		{
			dragged = false;
			return;
		}
		inertia *= 0.9f;
		if (Mathf.Abs(inertia) < 1)
		{
			inertia = 0;
			if (finishEventCallBack != null)
			{
				finishEventCallBack();
			}
			return;
		}
		Move(inertia);
	}

	private void Move(float offset)
	{
		Vector3 pos = trans.localPosition;
		float min = Mathf.Min(top, bottom);
		float max = System.Math.Max(top, bottom);
		if (isVertical)
		{
			pos.y = Mathf.Clamp(pos.y + offset, min, max);
		}
		else
		{
			pos.x = Mathf.Clamp(pos.x + offset, min, max);
		}
		trans.localPosition = pos;
	}
}
