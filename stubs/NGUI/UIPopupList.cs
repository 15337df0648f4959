// Stand-in for the NGUI widget library: UIPopupList, a drop-down choice among strings.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose onChange callbacks are running.
	/// </summary>
	static public UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue;

	public string value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			UIPopupList last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
		}
	}
}
