/*
 * Holds the scene references for the treasure-opening screen and exposes setters that other code
 * calls to update its labels, textures, sprites and button states. Awake stores the component in
 * the static Instance, so callers reach whichever instance woke last. Panels and buttons are shown
 * and hidden in pairs by setting localScale to one or zero rather than deactivating them, so the
 * hidden objects stay active and their scripts keep running. The plain, Res-prefixed and
 * Act-prefixed button groups each have their own free/paid toggle, and all state lives in the
 * referenced widgets.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenTreasure : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and never cleared here, so it keeps pointing at the last instance that woke,
	/// even after that object is destroyed.
	/// </summary>
	public static OpenTreasure Instance = null;
    public UILabel TreasureTitleLab;
    public UILabel ResTreasureTitleLabel;
    public UILabel ActTreasureTitleLab;
    public UILabel TreasureFreeTimeLab;
    public UILabel ActTreasureFreeTimeLab;
    public UILabel OneCoinLab;
    public UILabel TenCoinLab;
    public UILabel ResOenCoinLab;
    public UILabel ResTenOpenCoinLab;
    public UILabel ActOneCoinLab;
    public UILabel ActTenCoinLab;

    public GameObject TreasureFreeBtnObj;
    public GameObject TreasureOneBtnObj;

    public GameObject ResTreasureFreeBtnObj;
    public GameObject ResTreasureOneBtnObj;
    public GameObject TreasureObj;
    public GameObject PreviewObj;
    public GameObject ActTreasureFreeBtnObj;
    public GameObject ActTreasureOneBtnObj;
    public GameObject ActTreasureObj;
    public GameObject ActPreviewObj;

    public Transform TreasureEffectTran;
    public Transform ActTreasureEffectTran;
    public Transform ResTreasureEffectTran;
    public List<OpenTreasureItem> ShowItemList = new List<OpenTreasureItem>();
    public UILabel lblSpirit = null;
    public UILabel lblActivityDeadline = null;
    public Transform transActivity = null;
    public DynamicTexture spiritIcon = null;
    public DynamicTexture ActSpriteIcon = null;
    public UILabel ActivityTime = null;
    public UILabel PreviewTitleLab;
    public UILabel ActPreviewTitleLab;

    public MoveToHere move;
    public MoveToHere ActivityMove;
    public OpenTreasureObjsController treasureObjsCtr;
    public OpenTreasureObjsController ActTreasureObjsCtr;

    public DynamicTexture ActivityTexOne;
    public DynamicTexture ActivityTexTen;
    public UILabel activityTitleLabel = null;
    public UILabel activityTimeLabel = null;
    public UILabel activityInstructLabel = null;
    public DynamicTexture activityBg;
    public Transform ActivityBtn;

    public UISprite oneCostIcon;
    public UILabel diamondNum;
    public UILabel coinNum;
    public UILabel ticknetNum;
    public UISprite ticketIcon;
    public UISprite petRaffleIcon;
    public UILabel petRaffleLab;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
	
	void Update()
    {
	
	}
    /// <summary>
    /// Only two sprite names are possible: one when an activity is running and one otherwise.
    /// </summary>
    public void setPetRaffleIcon(bool hasActivity)
    {
        petRaffleIcon.spriteName = hasActivity ? "petactivityraffle" : "petnormalraffle";
    }
    public void setPetRaffleLab(string text)
    {
        petRaffleLab.text = text;
    }
    /// <summary>
    /// The three arguments go in order to the title, time and instruction labels, so callers must
    /// pass them in that order.
    /// </summary>
    public void SetActivityTitles(string label1, string label2, string label3)
    {
        activityTitleLabel.text = label1;
        activityTimeLabel.text = label2;
        activityInstructLabel.text = label3;
    }
    public void SetActivityBg(string name)
    {
        activityBg.SetTexture(name);
    }
    /// <summary>
    /// Both the single-draw and ten-draw activity textures always get the same texture name.
    /// </summary>
    public void SetActivityTex(string name)
    {
        ActivityTexOne.SetTexture(name);
        ActivityTexTen.SetTexture(name);
    }
    /// <summary>
    /// Exactly one of the treasure panel and the preview panel is at full scale after this call:
    /// true shows the treasure panel, false shows the preview.
    /// </summary>
    public void SetIsTreasure(bool isTreasure)
    {
        if (isTreasure)
        {
            TreasureObj.transform.localScale = Vector3.one;
            PreviewObj.transform.localScale = Vector3.zero;
        }
        else
        {
            TreasureObj.transform.localScale = Vector3.zero;
            PreviewObj.transform.localScale = Vector3.one;
        }
    }
    public void SetIsActTreasure(bool isTreasure)
    {
        if (isTreasure)
        {
            ActTreasureObj.transform.localScale = Vector3.one;
            ActPreviewObj.transform.localScale = Vector3.zero;
        }
        else
        {
            ActTreasureObj.transform.localScale = Vector3.zero;
            ActPreviewObj.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Free and paid single-draw buttons are mutually exclusive: true shows the free button and
    /// hides the paid one, and false does the reverse.
    /// </summary>
    public void SetIsFree(bool isFree)
    {
        if (isFree)
        {
            TreasureFreeBtnObj.transform.localScale = Vector3.one;
            TreasureOneBtnObj.transform.localScale = Vector3.zero;
        }
        else
        {
            TreasureFreeBtnObj.transform.localScale = Vector3.zero;
            TreasureOneBtnObj.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Same free/paid swap as SetIsFree, applied to the Res-prefixed pair.
    /// </summary>
    public void SetIsResFree(bool isFree)
    {
        if (isFree)
        {
            ResTreasureFreeBtnObj.transform.localScale = Vector3.one;
            ResTreasureOneBtnObj.transform.localScale = Vector3.zero;
        }
        else
        {
            ResTreasureFreeBtnObj.transform.localScale = Vector3.zero;
            ResTreasureOneBtnObj.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Same free/paid swap as SetIsFree, applied to the activity pair.
    /// </summary>
    public void SetIsActFree(bool isFree)
    {
        if (isFree)
        {
            ActTreasureFreeBtnObj.transform.localScale = Vector3.one;
            ActTreasureOneBtnObj.transform.localScale = Vector3.zero;
        }
        else
        {
            ActTreasureFreeBtnObj.transform.localScale = Vector3.zero;
            ActTreasureOneBtnObj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// A null or empty name is ignored, so the icon keeps its previous sprite instead of being
    /// cleared.
    /// </summary>
    public void setCostIcon(string icon)
    {
        if (!string.IsNullOrEmpty(icon))
        {
            oneCostIcon.spriteName = icon;
        }
    }
    
    /// <summary>
    /// The currency setters take preformatted strings, so callers do any number formatting before
    /// passing the text.
    /// </summary>
    public void setDiamondNum(string num)
    {
        diamondNum.text = num;
    }

    public void setCoinNum(string num)
    {
        coinNum.text = num;
    }

    public void setTicketNum(string num)
    {
        ticknetNum.text = num;
    }

    /// <summary>
    /// The sprite name is assigned only when it differs from the current one, so repeated calls
    /// with the same icon leave the sprite untouched.
    /// </summary>
    public void setTicketIcon(string icon)
    {
        if (ticketIcon.spriteName != icon)
        {
            ticketIcon.spriteName = icon;
        }
    }
}
