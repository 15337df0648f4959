// Stand-in for the NGUI widget library: UIToggle, a checkbox that flips when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>
	/// The toggle whose onChange callbacks are running.
	/// </summary>
	static public UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mValue;

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			UIToggle last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
		}
	}

	void OnClick () { if (enabled) value = !value; }
}
