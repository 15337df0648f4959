// Stand-in for the NGUI widget library: EventDelegate, a callback kept in a widget's event list.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback ();

	Callback mCallback;

	public EventDelegate (Callback call) { mCallback = call; }

	/// <summary>
	/// Adds the callback to the list unless it is there already.
	/// </summary>
	static public void Add (List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
			if (d.mCallback == callback) return;
		list.Add(new EventDelegate(callback));
	}

	static public void Execute (List<EventDelegate> list)
	{
		// By index, since a callback may change the list while it runs.
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.mCallback != null) d.mCallback();
		}
	}
}
