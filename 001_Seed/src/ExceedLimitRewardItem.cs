using UnityEngine;

/// <summary>
/// A reward tier: its rank range and up to two rewards.
/// </summary>
public class ExceedLimitRewardItem : MonoBehaviour
{
	public UILabel RankLab;
	public DynamicTexture[] Icons = new DynamicTexture[2];
	public UILabel[] Nums = new UILabel[2];

	public void SetRank(int min, int max)
	{
		RankLab.text = min == max ? min.ToString() : min + "-" + max;
	}

	/// <summary>
	/// Shows the first num reward slots.
	/// </summary>
	public void SetItemNum(int num)
	{
		for (int i = 0; i < Icons.Length; i++)
		{
			Icons[i].gameObject.SetActive(i < num);
		}
	}

	public void SetItemInfo(int index, string icon, string num)
	{
		Icons[index].SetTexture(icon);
		Nums[index].text = num;
	}
}
