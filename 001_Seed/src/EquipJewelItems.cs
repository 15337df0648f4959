/*
 * Builds the jewel tab's gear list by cloning a hidden template row, moves a highlight onto the
 * clicked row and hands drags to the scrolling panel. SetClickItemEffectByIndex needs an index
 * below the count last built.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gear list of the jewel tab.
/// </summary>
public class EquipJewelItems : MonoBehaviour
{
	public static EquipJewelItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public UIPanelController uiPanelController;
	public List<EquipJewelItem> EquipJewelItemsList = new List<EquipJewelItem>();

	void Awake()
	{
		Instance = this;
		// Hidden by zero scale; the clones set their scale back to one.
		copyItem.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Rebuilds the list; item i sits offset * i from the template and has the Id i.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < EquipJewelItemsList.Count; i++)
		{
			Destroy(EquipJewelItemsList[i].gameObject);
		}
		EquipJewelItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipJewelItem item = obj.GetComponent<EquipJewelItem>();
			item.Id = i;
			EquipJewelItemsList.Add(item);
		}
		// The scroll length is the row spacing times the row count: offset (0,-110,0) with 5 rows
		// gives 550.
		uiPanelController.SetBottomByObjsTotalLength(offset.magnitude * count);
	}

	public void SetClickItemEffectByIndex(int index)
	{
		// Uses world position, so the highlight lands on the row whatever its parent is.
		clickEffect.position = EquipJewelItemsList[index].transform.position;
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}
}
