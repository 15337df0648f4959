/*
 * Fills the world boss result screen through a static instance. Ranking rows and gift rows are
 * cloned from templates into two ScrollViewController lists and filled through WorldBossRankItem
 * and WorldBossLastGiftItem. Other calls set the player's own rank line and two reward counts, and
 * switch between the rank pane and the reward pane.
 */
using UnityEngine;

public class WorldBossFinish : MonoBehaviour {

	public static WorldBossFinish Instance = null;

	public Transform RankTra = null;
	public Transform RewardTra = null;
	public GameObject copyRankItem = null;
	public UILabel boxNum = null;
	public UILabel keyNum = null;
	public ScrollViewController rankCtr = null;
	public UILabel myName = null;
	public UILabel myRank = null;
	public UILabel myDamage = null;

	public GameObject copyLastItem = null;
	public ScrollViewController itemCtr = null;


	public Transform normalGift = null;
	public Transform lastGift = null;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void AddRankItem(int rank, string name, string damage, string point, bool isSelf)
	{
		GameObject go = Instantiate(copyRankItem) as GameObject;
		go.transform.parent = rankCtr.transform;
		go.transform.localScale = Vector3.one;
		// Activating the clone makes it visible whatever the template's active state is.
		go.SetActive(true);
		rankCtr.addItem(go.transform,false,false);
		WorldBossRankItem rankItem = go.GetComponent<WorldBossRankItem>();
		// The row is registered with the scroll list before its text is filled.
		rankItem.setRankInfo(rank, name, damage, point);
		if(isSelf)
		{
			rankItem.setItemSelf();
		}
	}


	public void AddLastGiftItem(int head, string name, string item1Icon, int num1, string item2Icon, int num2)
	{
		GameObject go = Instantiate(copyLastItem) as GameObject;
		go.transform.parent = itemCtr.transform;
		go.transform.localScale = Vector3.one;
		go.SetActive(true);
		itemCtr.addItem(go.transform,false,true);
		WorldBossLastGiftItem rankItem = go.GetComponent<WorldBossLastGiftItem>();
		rankItem.SetItemInfo(head, name, item1Icon, num1, item2Icon, num2);

	}

	public void SetMyRank(string rank, string name, string damage)
	{
		myRank.text = rank;
		myName.text = name;
		myDamage.text = damage;
	}

	/// <summary>
	/// The two panes are always set to opposite states: true shows rewards and hides ranks.
	/// </summary>
	public void ShowReward(bool isShow)
	{
		RankTra.gameObject.SetActive(!isShow);
		RewardTra.gameObject.SetActive(isShow);
	}

	public void SetRewards(string num1, string num2)
	{
		boxNum.text = num1;
		keyNum.text = num2;
	}

	/// <summary>
	/// Only the true case acts, moving the normal gift to the origin and hiding the last gift by
	/// zero scale. False leaves both untouched.
	/// </summary>
	public void SetGiftTra(bool isNormal)
	{
		if(isNormal)
		{
			normalGift.localPosition = Vector3.zero;
			lastGift.localScale = Vector3.zero;
		}
	}
}
