/*
 * Lays out one mail's attachments as a row of slots cloned from a template, 113 units apart and
 * keyed by insertion order. UpdateContentItem rewrites a slot by its index. clearContents blanks
 * each slot's texture, background, count and tag ("0") but keeps the objects. After a clear,
 * AddContentItem keeps placing new slots after the old ones. SetPanelController passes the scroll
 * bottom on to the panel controller.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class MailContent : MonoBehaviour {

	public GameObject CopyItem = null;
	public UILabel Title;
	public UILabel MailDesc;
	public UILabel buttonLabel;
	public UILabel DayLabel;
	
	public MailItemObjsController mailObjsController;
	public UIPanelController uiPanelController;

	private Dictionary<int,ContentItem> Contentlist = new Dictionary<int,ContentItem>();
	
	public static MailContent Instance = null;
	
	void Awake ()
	{
		Instance = this;
	}
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetPanelController(float bottom){
		uiPanelController.SetBottom (bottom);
	}

	public void AddContentItem(string icon, int count ,int itemId = 0)
	{
		int index = Contentlist.Count;
		float Xpos;
		
		GameObject obj = Instantiate(CopyItem) as GameObject;
		obj.transform.parent = CopyItem.transform.parent;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		// For example, index 2 is placed at the template's x + 226.
		Xpos = CopyItem.transform.localPosition.x + index * 113;
		obj.transform.localPosition = new Vector3(Xpos,CopyItem.transform.localPosition.y,0f);
		
		ContentItem item = obj.GetComponent<ContentItem>();
		item.id = index;
		item.icon.SetTexture(icon);
		item.bg.spriteName = "box1_bg";
		NGUIButtonEvent  button = obj.GetComponent<NGUIButtonEvent>();	
		//绑定物品编号为tag
		button.Tag = itemId.ToString();
		
		// A count of zero or below shows no number.
		if(count > 0)
		{
			item.count.text = count.ToString();
		}
		else
		{
			item.count.text = string.Empty;
		}
		Contentlist.Add(index,item);
	}

	public void UpdateContentItem(int index,string icon,int count)
	{
		ContentItem item = GetContentItemByIndex(index);
		if(item != null)
		{
			item.icon.SetTexture(icon);
			// Unlike AddContentItem, this writes the count even when it is 0.
			item.count.text = count.ToString();
			item.bg.spriteName = "box1_bg";
		}
	}

	private ContentItem GetContentItemByIndex(int index)
	{
		// The keys run from 0 to Count - 1, so comparing with Count bounds the index from above.
		if(index < Contentlist.Count)
		{
			return Contentlist[index];
		}
		return null;
	}

	public void clearContents()
	{
		for(int i=0;i<Contentlist.Count;i++)
		{
			ContentItem item = Contentlist[i];
			item.icon.SetTexture(string.Empty);
			item.bg.spriteName = string.Empty;
			item.count.text = string.Empty;
			NGUIButtonEvent button = item.gameObject.GetComponent<NGUIButtonEvent>();
			if(null != button)
			{
				button.Tag = "0";
			}
		}
	}
}
