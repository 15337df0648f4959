using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sockets of the selected gear in the jewel tab.
/// </summary>
public class EquipmentInlayItems : MonoBehaviour
{
	public static EquipmentInlayItems Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -110, 0);
	public Transform clickEffect;
	public List<EquipmentInlayItem> EquipmentInlayItemsList = new List<EquipmentInlayItem>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Rebuilds the list; item i sits offset * i from the template and its button tag is i.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < EquipmentInlayItemsList.Count; i++)
		{
			Destroy(EquipmentInlayItemsList[i].gameObject);
		}
		EquipmentInlayItemsList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			EquipmentInlayItem item = obj.GetComponent<EquipmentInlayItem>();
			obj.GetComponentInChildren<NGUIButtonEvent>().Tag = i.ToString();
			EquipmentInlayItemsList.Add(item);
		}
	}

	public void SetClickItemEffectByIndex(int index)
	{
		clickEffect.position = EquipmentInlayItemsList[index].transform.position;
	}
}
