using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The jewels in the bag that fit the selected socket.
/// </summary>
public class EquipmentJewelItems : MonoBehaviour
{
	public static EquipmentJewelItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public UIPanelController uiPanelController;
	public List<EquipmentJewelItem> EquipmentJewelItemsList = new List<EquipmentJewelItem>();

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
		for (int i = 0; i < EquipmentJewelItemsList.Count; i++)
		{
			Destroy(EquipmentJewelItemsList[i].gameObject);
		}
		EquipmentJewelItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentJewelItem item = obj.GetComponent<EquipmentJewelItem>();
			item.Id = i;
			EquipmentJewelItemsList.Add(item);
		}
		uiPanelController.SetBottomByObjsTotalLength(offset.magnitude * count);
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}
}
