/*
 * Drives the spirit panel. Other code pushes values in: resources, stats, skill state, arrows, and
 * a follow, receive or pay area. The panel shows only one of these areas at a time and hides the
 * rest by setting their scale to zero. PlayUpgradeEffect moves a copy of a star to the target
 * star, then OnMoveComplete plays a glow there and sends the "Jingling_LevelUpPlayOver" event.
 * Other scripts reach the panel through the static Instance.
 */
using UnityEngine;

public class Jingling : MonoBehaviour {
	
	public UILabel coinlabel ;
	public UILabel diamondlabel ;
	
	public GameObject canEvolution;
	public GameObject []resList;
	public GameObject maxHintLab;
	public GameObject evolution;
	public Transform  LeftArrow;
    public Transform RightArrow;

    public Transform followObj;
	public Transform followCheck;
	
	public Transform receiveObj;
	public Transform receivePay;
	public UILabel receivePayLabel;
	public Transform receivePayButton;
	
	public Transform receiveOther;
	public UILabel receiveOtherLabel;
	public Transform receiveOtherButton;
	

	public Transform skillSwitch;
	public UILabel mainpower;
	public UILabel nickname;
    public UILabel level;

    public Transform Model;//精灵界面，需要动态载入的模型的父节点
    public GUIModel effectModel;//升级特效的catchInfo
    public Transform targetStar;
    /// <summary>
    /// Holds the icon, background and label text for one resource slot, passed in as a list to
    /// SetResInfo.
    /// </summary>
    public class ResInfo  
    {
        public string iconbg;
        public string icon;
        public string lable;
    }


	public UIPanelController panelcontroller;
	
	public WingTagItems wingTagItems;
	
	public Transform[] upgradeStars;
	public UILabel[] propLab;
	/// <summary>
	/// Set in Awake; it points to the most recently woken panel.
	/// </summary>
	public static Jingling Instance = null;
	
	void Awake(){
		Instance = this;
	}
	
	void Start(){
		// Moves the panel's bottom edge by 80 once, at start.
		panelcontroller.bottom += 80;
	}
	
	
	
	public void clearItems(){
		
	}
	
	public void AddItem(int groupid){
	
	}	
	
    public void SetSkillSwitchPic(int nType ,string iconname)
    {
        // nType 1 shows the picture, 2 the inactive state and 3 the active state. Any other value
        // hides all three, but the picture's sprite name is still set.
        skillSwitch.Find("disactive").gameObject.SetActive(2 == nType);
        skillSwitch.Find("active").gameObject.SetActive(3 == nType);
        skillSwitch.Find("pic").gameObject.SetActive(1 == nType);
        skillSwitch.Find("pic").gameObject.GetComponent<UISprite>().spriteName = iconname;
    }
    /// <summary>
    /// Looks for children named "icon", "number" and "iconBg" and fills each one it finds.
    /// </summary>
    void SetResUIInfo(GameObject obj,string iconname, string iconbgname, string labelcontext)
    {
        DynamicTexture icon = obj.transform.Find("icon").gameObject.GetComponent<DynamicTexture>();
        if (null != icon)
        {
            icon.SetTexture(iconname);
        }
        UILabel label = obj.transform.Find("number").gameObject.GetComponent<UILabel>();
        if (null != label)
        {
            label.text = labelcontext;
        }
       UISprite iconbg = obj.transform.Find("iconBg").gameObject.GetComponent<UISprite>();
       if (null != iconbg)
       {
           iconbg.spriteName = iconbgname;
       }
    }
    public void SetResInfo(ResInfo[] resInofList)
    {
        int i;
        // Fills slots in pairs up to the shorter of the two arrays.
        for ( i = 0; i < resList.Length && i < resInofList.Length; i++)
        {
            SetResUIInfo(resList[i],resInofList[i].icon,resInofList[i].iconbg,resInofList[i].lable);
        }
        // Clears the remaining slots with empty strings: with 4 slots and 2 infos, slots 2 and 3
        // are emptied.
        for (; i < resList.Length; i++)
        {
            SetResUIInfo(resList[i],string.Empty, string.Empty, string.Empty);
        }
    }

    public void DisplayFollow(bool isCheck)
    {
        // Shows the follow area and hides the receive area by setting its scale to zero.
        receiveObj.localScale = Vector3.zero;
        followObj.localScale = Vector3.one;
        followCheck.gameObject.SetActive(isCheck);
    }
    public void CanDevour(bool v)
    {
        evolution.transform.Find("active").gameObject.SetActive(v);
        evolution.transform.Find("disactive").gameObject.SetActive(!v);
    }

	/// <summary>
	/// SetGetInfo and SetPayInfo both show the receive area. SetGetInfo shows the text-and-button
	/// part and hides the pay part; SetPayInfo does the reverse.
	/// </summary>
	public void SetGetInfo(string text,bool canReceive)
	{	
		followObj.localScale = Vector3.zero;
		receiveObj.localScale = Vector3.one;
		receiveOther.localScale = Vector3.one;
		receivePay.localScale = Vector3.zero;
		receiveOtherLabel.text = text;
		receiveOtherButton.gameObject.SetActive(canReceive);
	}
	
	public void SetPayInfo(string number,bool canPay)
	{
		followObj.localScale = Vector3.zero;
		receiveObj.localScale = Vector3.one;
		receiveOther.localScale = Vector3.zero;
		receivePay.localScale = Vector3.one;
		receivePayLabel.text = number;
		receivePayButton.gameObject.transform.Find("active").gameObject.SetActive(canPay);
		receivePayButton.gameObject.transform.Find("disactive").gameObject.SetActive(!canPay);
	}

    /// <summary>
    /// 播放升级特效
    /// </summary>
    /// <param name="index">指定具体播放哪个星星</param>
    public void PlayUpgradeEffect(int index)
    {
        // Only star numbers 1 to 5 are played; they map to upgradeStars[0] to [4].
        if(index < 1 || index > 5)
        {
            return;
        }
        
        // The copy is drawn at depth 12 and placed under the target star's parent. Its world
        // position is then set to the source star's, after its local values are reset.
        GameObject cloneObj = GameObject.Instantiate(upgradeStars[index-1].gameObject) as GameObject;
        UISprite spr = cloneObj.GetComponent<UISprite>();
        spr.depth = 12;
        cloneObj.transform.parent = targetStar.parent;
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero; 
        cloneObj.transform.position = upgradeStars[index-1].gameObject.transform.position; 
        
        // Moves the copy to the target star in one second at constant speed. It then calls
        // OnMoveComplete on this object, passing the copy.
        iTween.MoveTo(cloneObj,iTween.Hash(
            "position",targetStar.position,
            "islocal",false,
            "time",1d,
            "easetype",iTween.EaseType.linear,
            "oncomplete","OnMoveComplete",
            "onCompleteParams",cloneObj,
            "oncompletetarget",gameObject
            ));
    }

    public void OnMoveComplete(GameObject target)
    {
        // Removes the copy and creates the glow under the target star, at z -50 and linked to the
        // star's icon sprite. The glow is destroyed after 1.6 seconds.
        Destroy(target);

        GameObject effectGO = Seed.App.game.resMgr.Instantiate("fx_ui_xingxingdianliang",false) as GameObject;

        if (null != effectGO)
        {
            effectGO.transform.parent = targetStar;
            effectGO.transform.localPosition = new Vector3(0,0,-50);
            effectGO.transform.localScale = Vector3.one;
            effectGO.GetComponent<GUIModel>().spriteDraw = targetStar.Find("icon").gameObject.GetComponent<UISprite>(); 
            GameObject.Destroy(effectGO,1.6f);
        }
        // The finish event is sent even if the glow could not be created.
        Seed.App.game.guiMgr.sendEvnet("Jingling_LevelUpPlayOver", string.Empty);

    }

    public void SetProp(int index,int val)
    {
        // For these stats the value is tenths of a percent: 125 is shown as "12.5%".
        if(index == 7 || index == 8 || index == 9)//暴击、反暴、破击
        {
            propLab[index].text = string.Format("{0:F1}%",val/10f);
        }
        else
        {
          propLab[index].text = val.ToString();   
        }
    }

    public void SetLeftArrowHide(bool isHide)
    {
        if(isHide)
        {
            // Hides the arrow by setting its scale to zero and shows it with scale one; the object
            // stays active.
            LeftArrow.localScale = Vector3.zero;
        }
        else
        {
            LeftArrow.localScale = Vector3.one;
        }
    }

    public void SetRightArrowHide(bool isHide)
    {
        if (isHide)
        {
            RightArrow.localScale = Vector3.zero;
        }
        else
        {
            RightArrow.localScale = Vector3.one;
        }
       
    }
}
