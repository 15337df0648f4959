using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A row of titles, each followed by its own items, which can be shown or hidden per title; the
/// shown entries are laid out one after another, space apart, so the row closes up around hidden
/// ones.
/// </summary>
public class SpringList : MonoBehaviour
{
	private class Entry
	{
		public Transform item;
		public int index;
		public int layer;
		public Transform owner;		//the title an item belongs to; null for a title
	}

	public float space = 165;

	private List<Entry> entries = new List<Entry>();

	/// <summary>
	/// Adds a title (owner null) or an item of the title owner; index orders titles, and items
	/// within their title. pos is the entry's place until the next layout.
	/// </summary>
	public void addChildWithIndexAndLayer(Transform item, int index, int layer, Vector3 pos, Transform owner)
	{
		Entry entry = new Entry();
		entry.item = item;
		entry.index = index;
		entry.layer = layer;
		entry.owner = owner;
		item.localPosition = pos;
		entries.Add(entry);
		entries.Sort(Compare);
		Reposition();
	}

	/// <summary>
	/// Shows or hides the entries of layer that belong to owner.
	/// </summary>
	public void setLayerItemsActive(int layer, bool active, Transform owner)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].layer == layer && entries[i].owner == owner)
			{
				entries[i].item.gameObject.SetActive(active);
			}
		}
		Reposition();
	}

	private int TitleIndex(Entry entry)
	{
		if (entry.owner == null)
		{
			return entry.index;
		}
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].item == entry.owner)
			{
				return entries[i].index;
			}
		}
		return 0;
	}

	private int Compare(Entry a, Entry b)
	{
		int title = TitleIndex(a).CompareTo(TitleIndex(b));
		if (title != 0)
		{
			return title;
		}
		if ((a.owner == null) != (b.owner == null))
		{
			return a.owner == null ? -1 : 1;
		}
		return a.index.CompareTo(b.index);
	}

	private void Reposition()
	{
		float x = 0;
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].item.gameObject.activeSelf)
			{
				entries[i].item.localPosition = new Vector3(x, 0, 0);
				x += space;
			}
		}
	}
}
