// Stand-in for the NGUI widget library: BetterList, NGUI's growable list.
using System.Collections.Generic;

public class BetterList<T>
{
	List<T> mItems = new List<T>();

	public void Add (T item) { mItems.Add(item); }

	public T[] ToArray () { return mItems.ToArray(); }
}
