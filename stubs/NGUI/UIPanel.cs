// Stand-in for the NGUI widget library: UIPanel, the ordered and clipped container of widgets.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	static List<UIPanel> mList = new List<UIPanel>();

	public int depth;

	/// <summary>
	/// Clip area in the panel's space: centre x, centre y, width, height.
	/// </summary>
	public Vector4 clipRange;
	public Vector2 clipSoftness;

	void OnEnable () { mList.Add(this); }

	void OnDisable () { mList.Remove(this); }

	/// <summary>
	/// Rebuilds the draw order of every enabled panel: panels by depth, then their widgets by depth.
	/// </summary>
	static public void Fill ()
	{
		mList.Sort((a, b) => a.depth.CompareTo(b.depth));
		int queue = 0;

		foreach (UIPanel panel in mList)
		{
			List<UIWidget> widgets = new List<UIWidget>(panel.GetComponentsInChildren<UIWidget>());
			widgets.Sort((a, b) => a.depth.CompareTo(b.depth));

			foreach (UIWidget w in widgets)
			{
				if (w.mDrawCall != null) w.mDrawCall.renderQueue = queue;
				queue++;
			}
		}
	}
}
