using UnityEngine;

/// <summary>
/// A league with its entry score and rewards; the player's league is marked.
/// </summary>
public class SinglePvpRewardItem : MonoBehaviour
{
	public UISprite icon;
	public UILabel NameLab;
	public UILabel ScoreLab;
	public GameObject CurMark;
	public DynamicTexture[] ItemIcons;
	public UILabel[] ItemNums;

	public string Name
	{
		set { NameLab.text = value; }
	}

	public string Score
	{
		set { ScoreLab.text = value; }
	}

	public void SetIsCur(bool isCur)
	{
		CurMark.SetActive(isCur);
	}

	public void SetItemInfo(int index, string icon, string num)
	{
		ItemIcons[index].SetTexture(icon);
		ItemNums[index].text = num;
	}
}
