/*
 * Drives the tournament panel through setters that callers invoke with ready-made TournamentUIInfo
 * data. Awake publishes the instance and shrinks the rank row template to zero scale, so the
 * template stays invisible but can still be cloned. SetRank destroys the rows from its last call
 * and clones one row per entry, each placed below the previous one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tournament: the news, the daily rewards, the room's ranking with the player's own row, the
/// rank rewards, matching and the activity time.
/// </summary>
public class Tournament : MonoBehaviour
{
	public static Tournament Instance = null;

	public UILabel[] newsLabs = new UILabel[5];
	/// <summary>
	/// SetDayReward reads rewards[i] for every slot, so the array passed must hold at least as many
	/// entries as there are slots.
	/// </summary>
	public TournamentDayRewardItem[] dayRewardItem = new TournamentDayRewardItem[3];
	public UILabel roomNameLab;
	public TournamentRankItem myRankItem;
	public GameObject copyRankItem;
	public int rankHeight = 50;
	public TournamentRankReward rankReward1;
	public TournamentRankReward rankReward2;
	public NGUIButtonEvent getRewardBtn;
	public GameObject getedObj;
	public GameObject matchingButton;
	public GameObject matchingObj;
	public UILabel matchingNeedTimeLab;
	public UILabel matchingUsedTimeLab;
	public UILabel activityLabel;
	public UILabel activityTimeLab;

	private List<GameObject> rankItems = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyRankItem.transform.localScale = Vector3.zero;
	}

	public void SetHistoryNews(string[] news)
	{
		for (int i = 0; i < newsLabs.Length; i++)
		{
			// Labels beyond the news given are blanked, and news beyond the labels is dropped;
			// with five labels and two news, labels 2 to 4 are cleared.
			newsLabs[i].text = i < news.Length ? news[i] : string.Empty;
		}
	}

	public void SetDayReward(TournamentUIInfo.DayReward[] rewards)
	{
		for (int i = 0; i < dayRewardItem.Length; i++)
		{
			dayRewardItem[i].SetInfo(rewards[i]);
		}
	}

	public void SetMatchingButton(bool isMatching)
	{
		matchingButton.SetActive(!isMatching);
		matchingObj.SetActive(isMatching);
	}

	public void SetRank(string roomName, TournamentUIInfo.RankInfo myRank, List<TournamentUIInfo.RankInfo> list)
	{
		roomNameLab.text = roomName;
		myRankItem.SetInfo(myRank);
		for (int i = 0; i < rankItems.Count; i++)
		{
			Destroy(rankItems[i]);
		}
		// The old rows are dropped before the new ones are built, so repeated calls do not stack
		// rows.
		rankItems.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyRankItem) as GameObject;
			obj.transform.parent = copyRankItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			// Row i sits rankHeight * i below the template; with 50, the third row (i 2) is 100
			// units lower.
			obj.transform.localPosition = copyRankItem.transform.localPosition - new Vector3(0, rankHeight * i, 0);
			obj.GetComponent<TournamentRankItem>().SetInfo(list[i]);
			rankItems.Add(obj);
		}
	}

	public void SetRankReward(bool canGet, TournamentUIInfo.RankReward reward1, bool geted, TournamentUIInfo.RankReward reward2)
	{
		rankReward1.SetInfo(reward1);
		rankReward2.SetInfo(reward2);
		// The button works only when the reward can be taken and has not been taken yet; geted
		// also shows the taken marker.
		getRewardBtn.ButtonEnable = canGet && !geted;
		getedObj.SetActive(geted);
	}
}
