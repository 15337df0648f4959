using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gems of the selected kind in the synthesise tab.
/// </summary>
public class EquipmentDiamondItems : MonoBehaviour
{
	public static EquipmentDiamondItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public UIPanelController uiPanelController;
	public List<EquipmentDiamondItem> EquipmentDiamondItemsList = new List<EquipmentDiamondItem>();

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
		ClearItems();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentDiamondItem item = obj.GetComponent<EquipmentDiamondItem>();
			item.Id = i;
			EquipmentDiamondItemsList.Add(item);
		}
		uiPanelController.SetBottomByObjsTotalLength(offset.magnitude * count);
	}

	public void SetClickItemEffectByIndex(int index)
	{
		clickEffect.localScale = Vector3.one;
		clickEffect.position = EquipmentDiamondItemsList[index].transform.position;
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}

	public void ClearItems()
	{
		for (int i = 0; i < EquipmentDiamondItemsList.Count; i++)
		{
			Destroy(EquipmentDiamondItemsList[i].gameObject);
		}
		EquipmentDiamondItemsList.Clear();
	}

	/// <summary>
	/// Hides the selection when there is no gem to show.
	/// </summary>
	public void ClearDiamondsInfo()
	{
		clickEffect.localScale = Vector3.zero;
	}
}
