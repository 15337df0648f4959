// Stand-in for the NGUI widget library: UIGrid, which lays its active children out in rows of cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	/// <summary>
	/// Cells per row; 0 puts all children on one row.
	/// </summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Start () { Reposition(); }

	void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// Children in hierarchy order, left to right from the grid's origin, rows going down.
	void Reposition ()
	{
		int i = 0;

		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i;
			int y = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
			++i;
		}
	}
}
