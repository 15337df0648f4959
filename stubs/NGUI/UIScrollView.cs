// Stand-in for the NGUI widget library: UIScrollView, the draggable view over a clipped panel's content.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragFinished ();

	public OnDragFinished onDragFinished;

	bool mDragging;
	bool mDraggedThisFrame;

	/// <summary>
	/// Whether the content is taller than the panel's clip area.
	/// </summary>
	public bool shouldMoveVertically
	{
		get
		{
			float top, bottom;
			return ContentSpan(out top, out bottom) && top - bottom > GetComponent<UIPanel>().clipRange.w;
		}
	}

	/// <summary>
	/// Called by an item while the touch on it drags; the drag counts as finished on the first
	/// frame without a call.
	/// </summary>
	public void Drag ()
	{
		mDragging = true;
		mDraggedThisFrame = true;
	}

	void LateUpdate ()
	{
		if (!mDragging) return;
		if (mDraggedThisFrame)
		{
			mDraggedThisFrame = false;
			return;
		}
		mDragging = false;
		if (onDragFinished != null) onDragFinished();
	}

	/// <summary>
	/// Moves the view so the content leaves no gap in the clip area: content shorter than the area
	/// sits at its top. Returns whether it had to move. The move is made at once either way.
	/// </summary>
	public bool RestrictWithinBounds (bool instant)
	{
		float top, bottom;
		if (!ContentSpan(out top, out bottom)) return false;

		UIPanel panel = GetComponent<UIPanel>();
		Vector4 clip = panel.clipRange;
		float clipTop = clip.y + clip.w * 0.5f;
		float clipBottom = clip.y - clip.w * 0.5f;
		float offset = 0f;

		if (top - bottom <= clip.w || clipTop > top) offset = top - clipTop;
		else if (clipBottom < bottom) offset = bottom - clipBottom;
		if (Mathf.Abs(offset) < 0.001f) return false;

		transform.localPosition -= new Vector3(0f, offset, 0f);
		clip.y += offset;
		panel.clipRange = clip;
		return true;
	}

	// Top and bottom edges of the widgets under the view, in the view's space; false when it has none.
	bool ContentSpan (out float top, out float bottom)
	{
		top = float.MinValue;
		bottom = float.MaxValue;

		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			float wTop = (w.pivot == UIWidget.Pivot.TopLeft || w.pivot == UIWidget.Pivot.TopRight) ? 0f : w.height * 0.5f;
			float wBottom = wTop - w.height;

			// Up the parents into the view's space (UI objects are not rotated).
			for (Transform t = w.transform; t != transform; t = t.parent)
			{
				wTop = t.localPosition.y + t.localScale.y * wTop;
				wBottom = t.localPosition.y + t.localScale.y * wBottom;
			}
			top = System.Math.Max(top, wTop);
			bottom = Mathf.Min(bottom, wBottom);
		}
		return top >= bottom;
	}
}
