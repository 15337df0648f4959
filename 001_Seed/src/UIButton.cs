using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attaching this script to a button will make it send out the OnClick notification to the listener(s) when clicked upon.
/// In this case, the target method's parameter must be left empty. It's also more efficient than doing it manually.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	static public UIButton current;

	public Color disabledColor = Color.grey;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Use isEnabled instead of enabled since MonoBehaviour has a 'enabled' field that we can't override (doh).
	public bool isEnabled
	{
		get
		{
			// A disabled component or a missing or disabled collider counts as disabled.
			if (!enabled) return false;
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			// The collider is toggled when present, so the component stays active and keeps
			// receiving OnEnable. Only a button without a collider disables itself.
			Collider col = collider;

			if (col != null)
			{
				col.enabled = value;
			}
			else
			{
				enabled = value;
			}

			UpdateColor(value, false);
		}
	}

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			// Colour can be set before Start has run, so Init is forced here and the default
			// colour is captured first.
			if (!mStarted)
			{
				mStarted = true;
				Init();
			}

			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);

			// An immediate change snaps to the final colour and stops the tween at once rather
			// than fading over 0.15 seconds.
			if (tc != null && immediate)
			{
				tc.color = c;
				tc.enabled = false;
			}
		}
	}

	protected override void OnEnable ()
	{
		if (isEnabled)
		{
			if (mStarted)
			{
				// A highlighted button lets the base class restore its hover colour; otherwise it
				// returns to the default colour.
				if (mHighlighted)
				{
					base.OnEnable();
				}
				else
				{
					UpdateColor(true, false);
				}
			}
		}
		else
		{
			UpdateColor(false, true);
		}
	}

	/// <summary>
	/// Process hover events.
	/// </summary>

	public override void OnHover (bool isOver)
	{
		if (isEnabled)
			base.OnHover(isOver);
	}

	/// <summary>
	/// Process press events.
	/// </summary>

	public override void OnPress (bool isPressed)
	{
		if (isEnabled)
			base.OnPress(isPressed);
	}

	/// <summary>
	/// Inform listeners when the button gets clicked.
	/// </summary>

	void OnClick ()
	{
		if (isEnabled)
		{
			// Listeners can read UIButton.current only while the callbacks run; it is cleared
			// right after.
			current = this;
			// We only want button callbacks to be sent out if this component is attached to an enabled game object
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}
