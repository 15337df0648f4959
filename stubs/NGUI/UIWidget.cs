// Stand-in for the NGUI widget library: UIWidget, a coloured, sized and ordered rectangle of the UI.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, TopRight, Left, Center }

	[SerializeField] Color mColor = Color.white;
	internal UIDrawCall mDrawCall;

	public int width = 100;
	public int height = 100;
	public int depth;
	public Pivot pivot = Pivot.Center;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	/// <summary>
	/// The draw call the widget is rendered in; its render queue follows the panel and widget depths.
	/// </summary>
	public UIDrawCall drawCall
	{
		get
		{
			if (mDrawCall == null)
			{
				mDrawCall = new UIDrawCall();
				UIPanel.Fill();
			}
			return mDrawCall;
		}
	}
}
