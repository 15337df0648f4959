using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list whose items each sit at an offset from the one before, the offset given per item (e.g.
/// the height of a chat line). The first item sits at the grid's origin.
/// </summary>
public class MyGrid : MonoBehaviour
{
	private List<Transform> items = new List<Transform>();
	private List<Vector2> offsets = new List<Vector2>();

	/// <summary>
	/// Adds item under the grid; x and y are its offset from the previous item. The layout is
	/// applied by RepositionNew.
	/// </summary>
	public void addItemWithWidthAndHeight(Transform item, float x, float y)
	{
		item.parent = transform;
		items.Add(item);
		offsets.Add(new Vector2(x, y));
	}

	public void RepositionNew()
	{
		Vector3 pos = Vector3.zero;
		for (int i = 0; i < items.Count; i++)
		{
			if (i > 0)
			{
				pos += new Vector3(offsets[i].x, offsets[i].y, 0);
			}
			items[i].localPosition = pos;
		}
	}
}
