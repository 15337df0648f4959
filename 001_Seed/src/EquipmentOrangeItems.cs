/*
 * Builds the vertical gear list of the promote tab from a hidden template, gives each item its
 * index as Id, sizes the scroll panel and places the click effect; unlike the strengthen list, it
 * always passes drags on to the panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gear list of the promote tab.
/// </summary>
public class EquipmentOrangeItems : MonoBehaviour
{
	public static EquipmentOrangeItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public UIPanelController uiPanelController;
	public List<EquipmentOrangeItem> EquipmentOrangeItemsList = new List<EquipmentOrangeItem>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Rebuilds the list; item i sits offset * i from the template and has the Id i.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < EquipmentOrangeItemsList.Count; i++)
		{
			Destroy(EquipmentOrangeItemsList[i].gameObject);
		}
		EquipmentOrangeItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentOrangeItem item = obj.GetComponent<EquipmentOrangeItem>();
			item.Id = i;
			EquipmentOrangeItemsList.Add(item);
		}
		// The scroll length is the step length times the count: 4 items at -110 give 440.
		uiPanelController.SetBottomByObjsTotalLength(offset.magnitude * count);
	}

	public void SetClickItemEffectByIndex(int index)
	{
		// index must be below the count passed to the last CreateItems.
		clickEffect.position = EquipmentOrangeItemsList[index].transform.position;
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}
}
