using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One gift of an activity: its title and the rewards in it, each a clone of copyItem laid out in
/// a row whose button carries the reward's tag.
/// </summary>
public class RechargeActivityGift : MonoBehaviour
{
	public UILabel titleLab;
	public GameObject copyItem;
	public float itemSpace = 100;

	public List<GameObject> item = new List<GameObject>();

	void Awake()
	{
		copyItem.transform.localScale = Vector3.zero;
	}

	public void addItem(string bg, string icon, string name, int num, string tag)
	{
		GameObject obj = Instantiate(copyItem) as GameObject;
		obj.transform.parent = copyItem.transform.parent;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = copyItem.transform.localPosition + new Vector3(itemSpace * item.Count, 0, 0);
		obj.transform.FindChild("Bg").GetComponent<UISprite>().spriteName = bg;
		obj.transform.FindChild("Icon").GetComponent<DynamicTexture>().SetTexture(icon);
		obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
		obj.transform.FindChild("Num").GetComponent<UILabel>().text = num.ToString();
		obj.GetComponentInChildren<NGUIButtonEvent>().Tag = tag;
		item.Add(obj);
	}
}
