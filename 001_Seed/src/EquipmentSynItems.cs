/*
 * Builds the vertical gem kind list of the synthesise tab from a hidden template and moves the
 * click effect onto a chosen entry; its items get no Id and no scroll panel is resized.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gem kinds of the synthesise tab.
/// </summary>
public class EquipmentSynItems : MonoBehaviour
{
	public static EquipmentSynItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public List<EquipmentSynItem> EquipmentSynItemsList = new List<EquipmentSynItem>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Rebuilds the list; item i sits offset * i from the template.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < EquipmentSynItemsList.Count; i++)
		{
			Destroy(EquipmentSynItemsList[i].gameObject);
		}
		EquipmentSynItemsList.Clear();
		// Each clone is placed offset * i from the template, so entry 3 sits 330 below it by
		// default.
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentSynItem item = obj.GetComponent<EquipmentSynItem>();
			EquipmentSynItemsList.Add(item);
		}
	}

	public void SetClickItemEffectByIndex(int index)
	{
		// The effect is moved in world space onto the entry at that list index.
		clickEffect.position = EquipmentSynItemsList[index].transform.position;
	}
}
