using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The destinies of the pet screen, one row per destiny cloned from copyItem: the pet's icon and
/// its two conditions, each marked once reached. With no destiny the tip is shown instead.
/// </summary>
public class PetDestinyItemGroup : MonoBehaviour
{
	public GameObject copyItem;
	public UILabel nonexistLab;
	public int offsetPos = 100;

	private List<GameObject> rows = new List<GameObject>();

	void Awake()
	{
		copyItem.transform.localScale = Vector3.zero;
	}

	public void UpdateView(List<PetDestiny.PetDestinyItem> items, string nonexistTip)
	{
		for (int i = 0; i < rows.Count; i++)
		{
			Destroy(rows[i]);
		}
		rows.Clear();
		nonexistLab.text = items.Count == 0 ? nonexistTip : string.Empty;
		for (int i = 0; i < items.Count; i++)
		{
			GameObject row = Instantiate(copyItem) as GameObject;
			row.transform.parent = copyItem.transform.parent;
			row.transform.localPosition = copyItem.transform.localPosition - new Vector3(0, offsetPos * i, 0);
			row.transform.localScale = Vector3.one;
			row.transform.FindChild("Icon").GetComponent<DynamicTexture>().SetTexture(items[i].icon);
			row.transform.FindChild("Border").GetComponent<UISprite>().spriteName = items[i].iconBorder;
			row.transform.FindChild("Desc1").GetComponent<UILabel>().text = items[i].description1;
			row.transform.FindChild("Got1").localScale = items[i].got1 ? Vector3.one : Vector3.zero;
			row.transform.FindChild("Desc2").GetComponent<UILabel>().text = items[i].description2;
			row.transform.FindChild("Got2").localScale = items[i].got2 ? Vector3.one : Vector3.zero;
			rows.Add(row);
		}
	}
}
