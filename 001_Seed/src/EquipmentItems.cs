/*
 * Builds the vertical gear list of the strengthen tab from a hidden template, gives each item its
 * list index as Id, sizes the scroll panel to fit, and moves a click effect onto a chosen item.
 * Drags go to the panel only while CanDrag is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gear list of the strengthen tab.
/// </summary>
public class EquipmentItems : MonoBehaviour
{
	public static EquipmentItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public UIPanelController uiPanelController;
	public bool CanDrag = true;		//off while a guide step runs
	/// <summary>
	/// Rebuilt by CreateItems, where the index of each entry equals its Id.
	/// </summary>
	public List<EquipmentItem> EquipmentItemsList = new List<EquipmentItem>();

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
		for (int i = 0; i < EquipmentItemsList.Count; i++)
		{
			Destroy(EquipmentItemsList[i].gameObject);
		}
		EquipmentItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentItem item = obj.GetComponent<EquipmentItem>();
			item.Id = i;
			EquipmentItemsList.Add(item);
		}
		// The scroll length is the step length times the count: 5 items at -110 give 550.
		uiPanelController.SetBottomByObjsTotalLength(offset.magnitude * count);
	}

	public void SetClickItemEffectByIndex(int index)
	{
		// The effect is moved in world space, so it lines up with the item even if the two have
		// different parents.
		clickEffect.position = EquipmentItemsList[index].transform.position;
	}

	public void OnDrag(Vector2 delta)
	{
		if (CanDrag)
		{
			uiPanelController.OnDrag(delta);
		}
	}
}
