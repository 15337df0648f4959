// Stand-in for the NGUI widget library: UIButtonColor, which tints a widget while the button is hovered or pressed.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	/// <summary>
	/// Object whose widget is tinted; the button's own object when left empty.
	/// </summary>
	public GameObject tweenTarget;
	public Color hover = Color.white;
	public Color pressed = Color.white;

	protected Color mColor = Color.white;
	protected bool mStarted;
	protected bool mHighlighted;

	/// <summary>
	/// The widget's colour when the button is idle, read when the button starts.
	/// </summary>
	public Color defaultColor
	{
		get { Start(); return mColor; }
	}

	void Start ()
	{
		if (mStarted) return;
		mStarted = true;
		Init();
	}

	protected void Init ()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) mColor = w.color;
	}

	protected virtual void OnEnable ()
	{
		if (mStarted && mHighlighted) OnHover(true);
	}

	public virtual void OnHover (bool isOver)
	{
		if (!enabled) return;
		Start();
		TweenColor.Begin(tweenTarget, 0.15f, isOver ? hover : mColor);
		mHighlighted = isOver;
	}

	public virtual void OnPress (bool isPressed)
	{
		if (!enabled) return;
		Start();
		TweenColor.Begin(tweenTarget, 0.15f, isPressed ? pressed : (mHighlighted ? hover : mColor));
	}
}
