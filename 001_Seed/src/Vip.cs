/*
 * Shows one VIP level page. AddItem clones the hidden line template once per perk line, and
 * DeleteMails destroys those clones. The four reward slots are fixed objects that ResetRewardItems
 * hides and GetRewardItemByIndex hands out.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The VIP privileges, a page per level: its perk lines and the rewards of its pack.
/// </summary>
public class Vip : MonoBehaviour
{
	public static Vip Instance = null;

	public VipProp prop;
	public GameObject left;
	public GameObject right;
	public UILabel VipTitle;
	public GameObject copyItem;
	public int lineHeight = 30;
	public VipItem[] rewardItems = new VipItem[4];

	private List<GameObject> items = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void AddItem(int index, string text)
	{
		GameObject obj = Instantiate(copyItem) as GameObject;
		obj.transform.parent = copyItem.transform.parent;
		obj.transform.localScale = Vector3.one;
		// Placement follows the index passed, not the number of lines, so two calls with the same
		// index overlap; index 3 with lineHeight 30 sits 90 below the template.
		obj.transform.localPosition = copyItem.transform.localPosition - new Vector3(0, lineHeight * index, 0);
		obj.GetComponentInChildren<UILabel>().text = text;
		items.Add(obj);
	}

	/// <summary>
	/// Removes the perk lines.
	/// </summary>
	public void DeleteMails()
	{
		for (int i = 0; i < items.Count; i++)
		{
			Destroy(items[i]);
		}
		items.Clear();
	}

	public void ResetRewardItems()
	{
		foreach (VipItem item in rewardItems)
		{
			item.gameObject.SetActive(false);
		}
	}

	public VipItem GetRewardItemByIndex(int index)
	{
		// An index past the last slot gives null, and a negative one throws.
		return index < rewardItems.Length ? rewardItems[index] : null;
	}
}
