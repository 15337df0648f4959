/*
 * Drives a screen that lists material rows and partner rows cloned from template objects, shows
 * money and coin labels, fills a current and a resulting partner card, and pushes stat values into
 * a SwallowProp. Material rows are kept in a dictionary keyed by insertion index, and partner rows
 * in a list in the same order. Each clone's button events are tagged with that index, so a click
 * can be mapped back through GetMatItemById or GetPartnerItemById. ClickItem stores the clicked
 * index, and ClickEffect then uses it to move the highlight onto that material row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlyUp : MonoBehaviour
{
    public GameObject CopyItem;
	public GameObject CopyMatItem;
	public GameObject CurPartnerItem;
	public GameObject AfterPartnerItem;
    public GameObject PropObj;
    public UILabel moneylabel;
    public UILabel coinlabel;
    public ClickItemEffect clickItemEffect;
    public SwallowProp prop;
    public GameObject curNone;
    public GameObject afterNone;
    public NGUIButtonEvent evt;
    public PartnerObjsController PartnerObjsController;

	/// <summary>
	/// Keys run 0, 1, 2… in the order AddMat ran, and each key is also the id written into that
	/// row's button tags.
	/// </summary>
	private Dictionary<int,MatItem> Matlist = new Dictionary<int,MatItem>();
    /// <summary>
    /// Partner rows in AddPartner order, so a row's list position equals its ItemID and its button
    /// tag.
    /// </summary>
    private List<PartnerItem> Partnerlist = new List<PartnerItem>();

	/// <summary>
	/// Stays -1 until ClickItem records a material index, and ClickEffect reads it.
	/// </summary>
	public int curClickItemIndex = -1;

    public static FlyUp Instance = null;

    void Awake()
    {
        // If several copies wake, the last one to run Awake is the one other scripts reach through
        // Instance.
        Instance = this;
    }

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetMoney(int money)
    {
        moneylabel.text = money.ToString();
    }

    public void SetCoin(int coin)
    {
        coinlabel.text = coin.ToString();
    }

    public void AddMat(string icon,string iconBg,int count,int total)
    {
		// The next id is the current count, so ids have no gaps while nothing is removed; for
		// example, the third material gets id 2 and sits 300 units right of the template.
		int id = Matlist.Count;
		GameObject obj = Instantiate( CopyMatItem ) as GameObject;
		obj.transform.parent = CopyMatItem.transform.parent;
		obj.transform.localScale = new Vector3(1,1,1);
		float x = CopyMatItem.transform.localPosition.x+(id*150);
		obj.transform.localPosition = new Vector3(x,CopyMatItem.transform.localPosition.y,0);
		MatItem item = obj.GetComponent<MatItem>();
		item.ItemID = id;
		item.SetIcon(icon);
        item.SetBgIcon(iconBg);
		item.SetCount(count,total);
		
		// Inactive children are included, so every button under the clone carries the id as a
		// string.
		NGUIButtonEvent[] evs = obj.GetComponentsInChildren<NGUIButtonEvent>(true);
		for(int i=0;i<evs.Length;++i)
		{
			evs[i].Tag = id.ToString();
		}
		Matlist.Add(id,item);
    }

    public void AddPartner(string icon, string iconBg, string staricon, string name, int starnum, int lvl, int value,long severid)
    {
        int id = Partnerlist.Count;
        GameObject obj = Instantiate(CopyItem) as GameObject;
        obj.transform.parent = CopyItem.transform.parent;
        obj.transform.localScale = new Vector3(1, 1, 1);
        float x = CopyItem.transform.localPosition.x +(id*150);
        obj.transform.localPosition = new Vector3(x, CopyItem.transform.localPosition.y, 0);
        PartnerItem item = obj.GetComponent<PartnerItem>();
        item.ItemID = id;
		item.SetIcon(icon);
        item.SetName(name);
        item.SetBgIcon(iconBg);
        item.SetStar(starnum,staricon);
        item.Setlvl(lvl);
        item.SetValue(value);
        // Each new partner row starts with its mask hidden.
        item.mask.gameObject.SetActive(false);
        // GetPartnerItemBySeverId searches for the server id that is stored here.
        item.id = severid;
        NGUIButtonEvent[] evs = obj.GetComponentsInChildren<NGUIButtonEvent>(true);
        for (int i = 0; i < evs.Length; ++i)
        {
            evs[i].Tag = id.ToString();
        }
        Partnerlist.Add(item);
    }

    public void ClickItem(int index)
    {
		curClickItemIndex = index;
		ClickEffect();
    }

	public void ClickEffect()
	{
		// Reads the index saved by ClickItem, so ClickItem or a direct set of curClickItemIndex
		// must come first.
		MatItem item = GetMatItemById(curClickItemIndex);
		clickItemEffect.gameObject.SetActive(true);
		// The effect follows the row's world position, not its local one.
		clickItemEffect.SetPos(item.gameObject.transform.position);
	}

	public void UpdateMatItem(int index,string icon,string iconBg,int count, int total)
	{
		MatItem item = GetMatItemById(index);
		if(item != null)
		{
			item.SetIcon(icon);
            item.SetBgIcon(iconBg);
			item.SetCount(count,total);
		}
	}

    public void UpdateCurPartner(string icon, string iconBg, string name,string iconStar,int starcount,int lvl,int value)
    {
        if (CurPartnerItem != null)
        {
            PartnerItem item = CurPartnerItem.GetComponent<PartnerItem>();
            if (item != null)
            {
                item.SetIcon(icon);
                item.SetName(name);
                item.SetBgIcon(iconBg);
                item.SetStar(starcount,iconStar);
                item.Setlvl(lvl);
                item.SetValue(value);
            }
        }
    }

    public void UpdateAfterPartner(string icon, string iconBg, string name, string iconStar, int starcount, int lvl, int value)
    {
        if (AfterPartnerItem != null)
        {
            PartnerItem item = AfterPartnerItem.GetComponent<PartnerItem>();
            if (item != null)
            {
                item.SetIcon(icon);
                item.SetName(name);
                item.SetBgIcon(iconBg);
                item.SetStar(starcount, iconStar);
                item.Setlvl(lvl);
                item.SetValue(value);
            }
        }
    }

    public void UpdateProps(string power,string maxpower,string lv, string maxlvl,int att,int nextatt,int protect,int nextprotect,int cur,int nextexp,int maxexp)
    {
        if (PropObj != null)
        {
            // The SwallowProp is fetched from PropObj on every call, and nothing happens if
            // PropObj or the component is missing.
            SwallowProp item = PropObj.GetComponent<SwallowProp>();
            if (item != null)
            {
                item.SetPower(power, maxpower);
                item.SetLimit(lv,maxlvl);
                item.SetAtt(att,nextatt);
                item.SetProtect(protect,nextprotect);
                item.setExp(cur,nextexp,maxexp);
            }
        }
    }

    public void UpdateCount(int index,int count,int total)
    {
        MatItem item = GetMatItemById(index);
        if(item != null)
        {
            item.SetCount(count,total);
        }
    }

    public void SetExp(int cur,int add,int max)
    {
		if(PropObj != null)
		{
			SwallowProp item = PropObj.GetComponent<SwallowProp>();
            if (item != null)
            {
                item.setExp(cur,add,max);
            }
        }
    }
    //获取材料编号
    public MatItem GetMatItemById(int index)
    {
        // Returns null for any index that was never added, including the initial -1.
        if (Matlist.ContainsKey(index))
        {
            return Matlist[index];
        }
        return null;
    }
    //获取炼化伙伴编号
    public PartnerItem GetPartnerItemById(int index)
    {
        // An index at or past the count gives null.
        if (index < Partnerlist.Count)
        {
            return Partnerlist[index];
        }
        return null;
    }
    //获取伙伴信息
    public PartnerItem GetPartnerItemBySeverId(long id)
    {
        // Linear scan that returns the first row whose server id matches, or null.
        for(int i=0;i<Partnerlist.Count;++i)
        {
            if (Partnerlist[i].id == id)
            {
                return Partnerlist[i];
            }
        }
        return null;
    }
}
