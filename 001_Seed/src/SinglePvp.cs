using UnityEngine;

/// <summary>
/// The single PVP league: the player's league and the next one (index 0 and 1), its ranking
/// paged with the arrows, the rewards, and the match button (cancel once joined).
/// </summary>
public class SinglePvp : MonoBehaviour
{
	public static SinglePvp Instance = null;

	public UILabel topTitle;
	public UILabel curName;
	public UILabel curRank;
	public Transform LArrow;
	public Transform RArrow;
	public Transform CanAward;
	public Transform NoCanAward;
	public GameObject nextRank;
	public UILabel[] rankNames = new UILabel[2];
	public UISprite[] rankIcons = new UISprite[2];
	public UILabel[] rankScores = new UILabel[2];
	public DynamicTexture[] rewardIcons;
	public UILabel[] rewardNums;
	public GameObject matchButton;
	public GameObject cancelButton;
	public SinglePvpRankItems singlePvpRankItems;

	void Awake()
	{
		Instance = this;
	}

	public void SetRankInfo(int index, string name, string icon, string score)
	{
		rankNames[index].text = name;
		rankIcons[index].spriteName = icon;
		rankScores[index].text = score;
	}

	public void HasNextRank(bool has)
	{
		nextRank.SetActive(has);
	}

	public void SetRewardInfo(int index, string icon, string num)
	{
		rewardIcons[index].SetTexture(icon);
		rewardNums[index].text = num;
	}

	public void SetMatch(bool join)
	{
		matchButton.SetActive(!join);
		cancelButton.SetActive(join);
	}
}
