/*
 * Builds a vertical mail list from a template row that is hidden in Awake. AddItem appends rows 92
 * units apart and tags each row's button with its position. From the fifth row onward it extends
 * the panel controller's bottom by one row height, and DeleteMails shrinks it back. UpdateItem and
 * UpdataState edit rows by position and return quietly if the index is past the end.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class Mail : MonoBehaviour {

	public GameObject CopyItem = null;
	public Transform Trans;

	public UILabel Count;
	public UIPanelController uiPanelController;
	public GameObject progressPanel;
	public UILabel progressLabel;

	private List<MailItem> maillist = new List<MailItem>();

	public static Mail Instance = null;

	void Awake ()
	{	
		Instance = this;
		CopyItem.transform.localScale = Vector3.zero;
	}
	
	// Use this for initialization
	void Start () {
				
	}

	public void AddItem(int index,string mailstate, string name, string mailcontent,string mailsys, string mailtime)
	{
		int count = maillist.Count;
		GameObject obj = Instantiate(CopyItem) as GameObject;
		obj.transform.parent = Trans;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		// The rows go downward, so row 3 sits at y = -276.
		obj.transform.localPosition = new Vector3(0f,-92f*count,0f);

		MailItem item = obj.GetComponent<MailItem>();
		// The tag is the row's position at the time it was added, which matches the index that
		// UpdateItem and UpdataState expect.
		obj.GetComponentInChildren<NGUIButtonEvent>().Tag = count.ToString();

		item.mailstate.spriteName = mailstate;
		item.mailname.text = name;
		item.mailcontent.spriteName = mailcontent;
		item.mailtime.text = mailtime;
		// Only an exactly empty string hides the badge. Null goes to the else branch.
		if(mailsys == string.Empty){
			item.mailsystem.gameObject.SetActive(false);
			item.mailsystem.spriteName = string.Empty;
		}else{
			item.mailsystem.gameObject.SetActive(true);
			item.mailsystem.spriteName = mailsys;
		}

		
		maillist.Add(item);
		// The fifth and each later row add 92 to the scroll bottom.
		if(maillist.Count > 4) 
			uiPanelController.bottom += 92f;
	}

	public void UpdateItem(int index,string mailstate, string name, string mailcontent, string mailsys, string mailtime)
	{
		if(index >= maillist.Count)
		{
			return;
		}

		MailItem item = maillist[index];
		item.mailstate.spriteName = mailstate;
		item.mailname.text = name;
		item.mailcontent.spriteName = mailcontent;
		item.mailtime.text = mailtime;
		if(mailsys == string.Empty) {
			item.mailsystem.gameObject.SetActive(false);
			item.mailsystem.spriteName = string.Empty;
		}else{
			item.mailsystem.gameObject.SetActive(true);
			item.mailsystem.spriteName = mailsys;
		}
	}
	public void UpdataState(int index, string mailstate){
		if(index >= maillist.Count){
			return;
		}
		MailItem item = maillist[index];
		item.mailstate.spriteName = mailstate;
	}

	public void setProgressPanel(bool active){
		progressPanel.SetActive(active);
	}
	public void setProgressText(string text){
		progressLabel.text = text;
	}

	public void SetMailCount(int count ,int max){
		Count.text = count.ToString () + "/" + max.ToString ();
	}

	public void DeleteMails(int index){
		// The loop has no increment, because RemoveAt shifts the next row into slot i, so every
		// row from index to the end is removed. For example, with 6 rows and index 2, four rows
		// go, and the bottom shrinks after the removals that leave 5 and 4 rows.
		for(int i = index; i < maillist.Count; ){
			MailItem mail = maillist[i];
			Destroy(mail.gameObject);
			maillist.RemoveAt(i);
			if(maillist.Count > 3) 
			uiPanelController.bottom -= 92f;
		}
	}
}
