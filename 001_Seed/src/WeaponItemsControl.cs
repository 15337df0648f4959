using UnityEngine;

/// <summary>
/// The two weapon pages, the hero's (0) and the pet's (1), side by side; a drag turns the page
/// and reports it.
/// </summary>
public class WeaponItemsControl : MonoBehaviour
{
	public delegate void MovePageEvent(int page);

	public WeaponItem[] items = new WeaponItem[2];
	public Transform content;
	public int pageWidth = 400;
	public MovePageEvent movePageEventCallBack;

	private int page = 0;

	public WeaponItem GetItemByIndex(int index)
	{
		return index < items.Length ? items[index] : null;
	}

	void OnDrag(Vector2 delta)
	{
		int next = delta.x < 0 ? 1 : 0;
		if (Mathf.Abs(delta.x) > 5 && next != page)
		{
			page = next;
			content.localPosition = new Vector3(-pageWidth * page, content.localPosition.y, content.localPosition.z);
			movePageEventCallBack(page);
		}
	}
}
