using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The materials a gild costs.
/// </summary>
public class EquipmentCostItems : MonoBehaviour
{
	public static EquipmentCostItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public List<EquipmentCostItem> EquipmentCostItemsList = new List<EquipmentCostItem>();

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
		for (int i = 0; i < EquipmentCostItemsList.Count; i++)
		{
			Destroy(EquipmentCostItemsList[i].gameObject);
		}
		EquipmentCostItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentCostItem item = obj.GetComponent<EquipmentCostItem>();
			item.Id = i;
			EquipmentCostItemsList.Add(item);
		}
	}
}
