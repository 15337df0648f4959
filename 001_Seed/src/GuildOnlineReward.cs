using UnityEngine;

/// <summary>
/// The online guild battle result: won or lost, the score, and the rewards in the Items slots.
/// </summary>
public class GuildOnlineReward : MonoBehaviour
{
	public static GuildOnlineReward Instance = null;

	public GameObject Trans_Win;
	public GameObject Trans_Lose;
	public UILabel Label_Score;
	public GameObject[] Items;

	private int count = 0;

	void Awake()
	{
		Instance = this;
	}

	public bool IsWin
	{
		set
		{
			Trans_Win.SetActive(value);
			Trans_Lose.SetActive(!value);
		}
	}

	/// <summary>
	/// Fills the next slot; its tag is the item id.
	/// </summary>
	public void AddItem(string itemId, string name, string title, string num, string icon, string qualityBg, bool isEquip)
	{
		Transform item = Items[count++].transform;
		item.GetComponentInChildren<NGUIButtonEvent>().Tag = itemId;
		item.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
		item.FindChild("Bg").GetComponent<UISprite>().spriteName = qualityBg;
		item.FindChild("Name").GetComponent<UILabel>().text = name;
		item.FindChild("Title").GetComponent<UILabel>().text = title;
		item.FindChild("Num").GetComponent<UILabel>().text = num;
		item.FindChild("Equip").gameObject.SetActive(isEquip);
	}

	/// <summary>
	/// Hides the slots no reward was put in.
	/// </summary>
	public void CleanItems()
	{
		for (int i = count; i < Items.Length; i++)
		{
			Items[i].SetActive(false);
		}
	}
}
