/*
 * Builds one team's column of the report. Each AddUser call clones CopyItem into a new row 50
 * units below the previous one and staggers its fade-in by 0.25 s. It then fills in the row's
 * labels and adds the player's kills and deaths to the team totals. The row marked as last calls
 * Showfinish when it is half faded in, and Showfinish pops in the win icon if SetWinState gave a
 * positive state.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPReportTeam : MonoBehaviour 
{
	public GameObject CopyItem;
	public UISprite winIcon;
	public UILabel totalkillnum;
	public UILabel totalkillednum;

	private int totalkillnum_value;
	private int totalkillednum_value;
	private int totalscroe_value;
	private int totalcups_value;
	/// <summary>
	/// 0 keeps the icon hidden, 2 switches it to the fail sprite, and any positive value lets
	/// Showfinish pop it in.
	/// </summary>
	private int winIconState = 0;

	private List<PVPReportItem> reportitems = new List<PVPReportItem>();

	void Awake()
	{
		// The template and the win icon start at zero scale. Clones get scale 1.
		CopyItem.transform.localScale = Vector3.zero;

		winIcon.transform.localScale = Vector3.zero;
	}

	void Start () 
	{

	}

	public void AddUser(int id,string name,int killnum,
		int killednum,string league_icon,int score,int cups,bool ismyself,bool thelastone = false)
	{
		GameObject newGo = Instantiate(CopyItem) as GameObject;
		newGo.transform.parent = CopyItem.transform.parent;
		newGo.transform.localScale = new Vector3(1,1,1);
		// The third row (Count 2) sits 100 units below the template.
		newGo.transform.localPosition = CopyItem.transform.localPosition + new Vector3(0,-50 * reportitems.Count,0);
		PVPReportItem item = newGo.GetComponent<PVPReportItem>();
		// Row 0 starts fading at 0.2 s and row 2 at 0.7 s. A rate of 0.5 makes each fade take 2 s.
		item.delay = 0.2f + 0.25f * reportitems.Count;
		item.circle = 0.5f;

		item.number.text = id.ToString();
		item.name.text= name;
		item.killnum.text = killnum.ToString();
		item.killednum.text = killednum.ToString();

		// A negative cup change is shown as its magnitude in red. A zero or positive change is
		// shown in green, with the "icon" child hidden.
		if(cups < 0)
		{
			item.cups.FindChild("new").GetComponent<UILabel>().text = (-cups).ToString();
			item.cups.FindChild("new").GetComponent<UILabel>().color = new Color(1,0,0,1);
		}
		else
		{
			item.cups.FindChild("new").GetComponent<UILabel>().text = cups.ToString();
			item.cups.FindChild("new").GetComponent<UILabel>().color = new Color(129.0f / 255.0f,238.0f / 255.0f,167.0f / 255.0f);

			item.cups.FindChild("icon").localScale = Vector3.zero;
		}
		item.cups.FindChild("total").GetComponent<UILabel>().text = score.ToString();
		Transform league = item.cups.FindChild("league");
		league.FindChild("icon").GetComponent<UISprite>().spriteName = league_icon;
		if(ismyself)
		{
			item.IsMyself();
		}
		
		// Only this row's callback is hooked up, so SetWinState has to be called before this row
		// reaches half alpha.
		if(thelastone)
		{
			item.showfinish = Showfinish;
		}
		reportitems.Add(item);

		// Totals keep growing for as long as this component exists. Nothing here resets them.
		totalkillnum_value += killnum;
		totalkillednum_value += killednum;

		totalkillnum.text = totalkillnum_value.ToString();
		totalkillednum.text = totalkillednum_value.ToString();
	}
	public void Showfinish(int id)
	{
		if(winIconState > 0)
		{
			// Starts at three times normal size and shrinks to 1 over 0.3 s.
			winIcon.transform.localScale = new Vector3(3,3,1);
			iTween.ScaleTo(winIcon.gameObject,new Vector3(1,1,1),0.3f);
		}
	}
	public void SetWinState(int win)
	{
		winIconState = win;
		if(win == 2)
		{
			winIcon.spriteName = "fail_icon";
		}
	}
}
