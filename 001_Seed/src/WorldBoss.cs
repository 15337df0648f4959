/*
 * Fills the world boss panel. WorldBoss keeps a static instance, and callers use its setters to
 * fill the timer, the enter button, three showcased rewards and two ranking lists: today and
 * total. Each ranking row is cloned from a hidden template row, stacked downward by rankHeight per
 * row and filled through WorldBossRankItem. WorldBossRankItem shows a medal sprite for ranks 1 to
 * 3 and a numeric label for any other rank. WorldBossLastGiftItem fills one reward row with a head
 * sprite, a name and one or two item entries.
 */
using UnityEngine;

public class WorldBossGiftItem : MonoBehaviour {

	public int type;
}

public class WorldBossLastGiftItem : MonoBehaviour {
	public UISprite head = null;
	public UILabel name = null;

	public DynamicTexture item1Icon = null;
	public DynamicTexture item2Icon = null;

	public UILabel item1Num = null;
	public UILabel item2Num = null;

	public Transform item1 = null;
	public Transform item2 = null;

	/// <summary>
	/// Values 1 to 4 of headicon map to head sprites in a crossed order, and any other value leaves
	/// the current sprite unchanged. Item one is always filled. A negative num2 hides item two and
	/// ignores item2icon.
	/// </summary>
	public void SetItemInfo(int headicon, string nickname, string item1icon, int num1, string item2icon, int num2)
	{
		switch (headicon) {
		case 1:
			head.spriteName = "character_2";
			break;
		case 2:
			head.spriteName = "character_1";
			break;
		case 3:
			head.spriteName = "character_4";
			break;
		case 4:
			head.spriteName = "character_3";
			break;
		}
		name.text = nickname;
		item1Icon.SetTexture(item1icon);
		item1Num.text = num1.ToString();
		if (num2 < 0) {
			item2.localScale = Vector3.zero;
			// A single-item row is moved to x = 100 while keeping its y and z, so its horizontal
			// placement differs from that of a two-item row.
			transform.localPosition = new Vector3(100, transform.localPosition.y, transform.localPosition.z);
		} else {
			item2Icon.SetTexture(item2icon);
			item2Num.text = num2.ToString();
		}
	}
}

public class WorldBossRankItem : MonoBehaviour {

	public UISprite rankIcon = null;
	public UILabel rankLabel = null;
	public UILabel roleName = null;
	public UILabel damageLabel = null;
	public UISprite curBg = null;
	public UISprite norBg = null;
	public UISprite labelBg = null;
	public UILabel pointLabel = null;

	public void setRankInfo(int rank, string name, string damage, string point)
	{
		// Ranks 1 to 3 build the medal sprite name by concatenation, so rank 2 gives "ranking_02".
		// Zero, negative ranks and ranks of 4 or more show the number as text on its label
		// background instead.
		if(rank < 4 && rank > 0)
		{
			rankIcon.enabled = true;
			rankLabel.enabled = false;
			labelBg.enabled = false;
			rankIcon.spriteName = "ranking_0"+rank;
		}
		else
		{
			rankIcon.enabled = false;
			rankLabel.enabled = true;
			labelBg.enabled = true;
			rankLabel.text = rank.ToString();
		}
		roleName.text = name;
		damageLabel.text = damage;
		pointLabel.text = point;
	}

	/// <summary>
	/// Colors this row's text yellow and swaps to the current-row background. Nothing here switches
	/// it back, so the row stays highlighted.
	/// </summary>
	public void setItemSelf()
	{
		rankLabel.color = Color.yellow;
		roleName.color = Color.yellow;
		damageLabel.color = Color.yellow;
		curBg.enabled = true;
		norBg.enabled = false;
	}
}

/// <summary>
/// The world boss: the time to its start or end, entering, the drops, and today's and the total
/// damage rankings with the player's own rows.
/// </summary>
public class WorldBoss : MonoBehaviour {

	public static WorldBoss Instance = null;

	public UILabel titleLabel = null;
	public UILabel timeLabel = null;
	public UILabel staminaNum = null;
	public NGUIButtonEvent enterBtn = null;
	public DynamicTexture[] showIcons = new DynamicTexture[3];
	public UILabel[] showLabels = new UILabel[3];

	public GameObject todayRank = null;
	public GameObject totalRank = null;
	public GameObject todayEmpty = null;
	public GameObject totalEmpty = null;
	public GameObject copyTodayItem = null;
	public GameObject copyTotalItem = null;
	public WorldBossRankItem myRank = null;
	public WorldBossRankItem myTotalRank = null;
	/// <summary>
	/// Vertical distance, in local units, between consecutive cloned ranking rows.
	/// </summary>
	public int rankHeight = 50;

	/// <summary>
	/// These count the rows added so far to each list and give the index of the next row. Being
	/// private, only this class could reset them, and nothing here does, so later fills keep
	/// stacking below the earlier rows.
	/// </summary>
	private int todayCount = 0;
	private int totalCount = 0;

	void Awake()
	{
		Instance = this;
		// The templates are hidden by zero scale rather than deactivated. AddRankItem gives each
		// clone a scale of one, which makes it visible.
		copyTodayItem.transform.localScale = Vector3.zero;
		copyTotalItem.transform.localScale = Vector3.zero;
	}

	public void SetTime(string time)
	{
		timeLabel.text = time;
	}

	public void SetEnterBtn(bool enable)
	{
		enterBtn.ButtonEnable = enable;
	}

	public void SetShowItems(string icon1, string icon2, string icon3, string name1, string name2, string name3)
	{
		showIcons[0].SetTexture(icon1);
		showIcons[1].SetTexture(icon2);
		showIcons[2].SetTexture(icon3);
		showLabels[0].text = name1;
		showLabels[1].text = name2;
		showLabels[2].text = name3;
	}

	public void SetTodayOrTotalRankShow(bool today)
	{
		todayRank.SetActive(today);
		totalRank.SetActive(!today);
	}

	public void SetTodayTra(bool empty)
	{
		todayEmpty.SetActive(empty);
	}

	public void SetTotalTra(bool empty)
	{
		totalEmpty.SetActive(empty);
	}

	public void AddTodayRankItem(int rank, string name, string damage, string point, bool isSelf)
	{
		// Post-increment means the first row gets index 0 and sits exactly at the template's
		// position.
		AddRankItem(copyTodayItem, todayCount++, rank, name, damage, point, isSelf);
	}

	public void AddTotalRankItem(int rank, string name, string damage, string point, bool isSelf)
	{
		AddRankItem(copyTotalItem, totalCount++, rank, name, damage, point, isSelf);
	}

	private void AddRankItem(GameObject copy, int index, int rank, string name, string damage, string point, bool isSelf)
	{
		GameObject obj = Instantiate(copy) as GameObject;
		// Parenting the clone to the template's parent puts its offset in the same local space as
		// the template.
		obj.transform.parent = copy.transform.parent;
		obj.transform.localScale = Vector3.one;
		// For example, with rankHeight 50, the row at index 2 sits 100 units below the template.
		obj.transform.localPosition = copy.transform.localPosition - new Vector3(0, rankHeight * index, 0);
		WorldBossRankItem item = obj.GetComponent<WorldBossRankItem>();
		item.setRankInfo(rank, name, damage, point);
		if (isSelf)
		{
			item.setItemSelf();
		}
	}

	/// <summary>
	/// Fills the fixed row for the player's own rank. Unlike the list rows, it receives no yellow
	/// highlight.
	/// </summary>
	public void SetMyRank(int rank, string name, string damage, string point)
	{
		myRank.setRankInfo(rank, name, damage, point);
	}

	public void SetMyTotalRank(int rank, string name, string damage, string point)
	{
		myTotalRank.setRankInfo(rank, name, damage, point);
	}
}
