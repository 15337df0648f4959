/*
 * Runs a roulette-style draw that moves a highlight over a grid of prize slots. AddLottery clones
 * the template slot for each prize and AddPlayer lays out player cards. CleanLottery must come
 * after the adds, because it arranges the slots and reads lotterylist[0] to start the spin. Update
 * moves the CopySelect highlight one slot every SelectCircleB seconds and calls
 * finishEventCallBack on each step. Once isStop is set, the steps slow down until the highlight
 * lands on SelectGoal, which writes LotteryOwner there and sends "Lottery_Stop"; AddOtherLottery
 * queues other names that are revealed after random delays.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class Lottery : MonoBehaviour {


	public GameObject CopyItem = null;
	public GameObject CopyPlayerItem = null;
	public GameObject CopySelect = null;	

	public Transform Ensure = null;
	public UILabel Ensure_label = null;

	public NGUIButtonEvent button;

	public delegate void FinishEvent();
	public FinishEvent finishEventCallBack = null;

	/// <summary>
	/// The keys are insertion counts 0..n-1, so SelectIndex and SelectGoal work as plain positions.
	/// </summary>
	private Dictionary<int,LotteryItem> lotterylist = new Dictionary<int, LotteryItem>();
	private List<LotteryPlayerItem> lotteryPlayerlist = new List<LotteryPlayerItem>();

	private bool isBegin = false;
	public bool isStop = false;
	public bool isFinish = false;

	private int SelectIndex = 0;
	public string LotteryOwner = "myself";
	public int SelectGoal = 2;
	private float SelectCircle = 0f;
	/// <summary>
	/// This is the step interval in seconds. It starts at 0.1, grows by 0.05 per step after isStop,
	/// and is capped at 0.5.
	/// </summary>
	private float SelectCircleB = 0.1f;

	private List<OtherLottery> otherlist = new List<OtherLottery>();

	public class OtherLottery
	{
		public int index = 0;
		public float delay = 0f;
		public string name = string.Empty;
	}

	public static Lottery Instance = null;

	void Awake ()
	{	
		Instance = this;
		// The templates are hidden by giving them zero scale, and each clone is set back to scale
		// 1.
		CopyItem.transform.localScale = Vector3.zero;
		CopyPlayerItem.transform.localScale = Vector3.zero;
		CopySelect.transform.localScale = Vector3.zero;
	}

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if(isBegin)
		{
			foreach(OtherLottery other in otherlist)
			{
				if(other.delay > 0f)
				{
					other.delay -= Time.deltaTime;
					// The reveal runs once, on the frame the delay reaches zero, because later
					// frames fail the delay > 0 check.
					if(other.delay <= 0)
					{
						GameObject obj = Instantiate(CopySelect) as GameObject;
						obj.transform.parent = lotterylist[other.index].transform;
						obj.transform.localScale = new Vector3(1f,1f,1f);
						obj.transform.localPosition = Vector3.zero;

						obj.transform.GetComponent<UISprite>().spriteName = "choose_box_01";
						// This puts the marker one depth below the template sprite it was cloned
						// from.
						obj.transform.GetComponent<UISprite>().depth--;

						lotterylist[other.index].itemname.text = other.name;
						lotterylist[other.index].itemname.color = new Color(1f,1f,0f,1f);
					}
				}
			}

			SelectCircle -= Time.deltaTime;
			if( SelectCircle <= 0f)
			{
				SelectCircle = SelectCircleB;
				SelectIndex ++;
				if(SelectIndex >= lotterylist.Count)
				{
					SelectIndex = 0;
				}
				
				CopySelect.transform.parent = lotterylist[SelectIndex].transform;
				CopySelect.transform.localPosition = Vector3.zero;
				// This is called on every highlight step, not only when the draw ends.
				finishEventCallBack();

				if(isStop)
				{
					SelectCircleB += 0.05f;
					if(SelectCircleB > 0.5f)
					{
						SelectCircleB = 0.5f;						
						// The spin ends only after the interval is capped and the highlight is on
						// SelectGoal, so SelectGoal must be below lotterylist.Count or the spin
						// keeps going at 0.5 s per step.
						if( SelectIndex == SelectGoal )
						{
							isBegin = false;
							isFinish = true;
							lotterylist[SelectIndex].itemname.text = LotteryOwner;
							Seed.App.game.guiMgr.sendEvnet("Lottery_Stop",string.Empty);
						}
					}

				}				
			}
		}		
	}

	public void AddPlayer(string name,string icon,string damage,string warPoint,string exp,bool isOwner)
	{
		int index = lotteryPlayerlist.Count;
		// The cards are 235 units apart starting at -410, so index 0 sits at -410, index 1 at -175
		// and index 2 at 60.
		float Xpos = -410 + index * 235;
		GameObject obj = Instantiate(CopyPlayerItem) as GameObject;
		obj.transform.parent = CopyPlayerItem.transform.parent;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		obj.transform.localPosition = new Vector3(Xpos,CopyPlayerItem.transform.localPosition.y,0f);

		LotteryPlayerItem item = obj.GetComponent<LotteryPlayerItem>();
		item.Name.text = name;
		item.Icon.spriteName = icon;
		item.Damage.text = damage;
		if(string.IsNullOrEmpty(warPoint))
		{
			item.Trans_WarPoint.localScale = Vector3.zero;		
		}
		item.WarPoint.text = warPoint;
		if(string.IsNullOrEmpty(exp))
		{
			item.Trans_Exp.localScale = Vector3.zero;			
		}
		item.Exp.text = exp;
		if(!isOwner)
		{
			// Players who are not the owner get a yellow name.
			item.Name.color = new Color(1f,1f,0f,1f);
		}
		lotteryPlayerlist.Add(item);
	}

	public void AddLottery(string icon,string num,string itemId,string itemType,string bg,bool isChip = false)
	{
		int count = lotterylist.Count;
		
		GameObject obj = Instantiate(CopyItem) as GameObject;
		obj.transform.parent = CopyItem.transform.parent;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		obj.transform.localPosition = Vector3.zero;
		
		LotteryItem item = obj.GetComponent<LotteryItem>();
		item.id = count;
		item.icon.SetTexture(icon);
		item.num.text = num;
		item.bg.spriteName = bg;
		item.itemname.text = string.Empty;
		item.chipTag.enabled = isChip;
		NGUIButtonEvent  button = item.GetComponent<NGUIButtonEvent>();
		// The tag packs both values as "itemId,itemType".
		button.Tag = itemId + "," + itemType;
		lotterylist.Add(count,item);
	}

	public void AddOtherLottery(int index,string name)
	{
		OtherLottery other = new OtherLottery();
		other.index = index;
		other.name = name;
		// Random.Range with int arguments excludes its upper bound, so the delay is 0.0 to 5.9
		// seconds in steps of 0.1.
		other.delay = Random.Range(0,60) / 10f;
		otherlist.Add(other);
	}

	public void CleanLottery()
	{
		float xpos = 0f;
		float ypos = 0f;
		float width = 140;
		// The slots are 140 wide. With four or fewer, one centred row is used; for example, 3
		// slots give xpos = -140 and slots at -140, 0 and 140. With more, six columns start at
		// -350, the first six sit at y = 70 and the rest at y = -70.
		if(lotterylist.Count <= 4)
		{
			xpos = -width * lotterylist.Count / 2f + width / 2f;
		}
		else
		{
			xpos = -width * 6 / 2f + width / 2f;
			ypos = 70f;
		}

		int i = 0;
		foreach(KeyValuePair<int,LotteryItem> lotteryItem in lotterylist)
		{
			lotteryItem.Value.transform.localPosition = 
				new Vector3(xpos + width*(i % 6),i < 6 ? ypos : -ypos,0f);
			i ++;
		}

		isBegin = true;
		SelectIndex = 0;
		CopySelect.transform.localScale = new Vector3(1f,1f,1f);
		// This needs at least one added slot, because it reads key 0.
		CopySelect.transform.parent = lotterylist[0].transform;
		CopySelect.transform.localPosition = Vector3.zero;
		// The first step happens one full interval after the start.
		SelectCircle = SelectCircleB;
	}
}
