/*
 * Fills one reward cell, showing either its equipment panel or its pet panel, and passes tween
 * callbacks back to JPTreasureEffect. Both setters end up in SetEquipQuality, which picks the
 * background, rarity sprite and effectName from the quality. JPTreasureEffect later reads
 * effectName to spawn the matching effect and choose the reveal delay. itemIndex ties the cell to
 * its slot in JPTreasureEffect.EffectItemsList.
 */
using UnityEngine;

public class JPTreasureEffectItem : MonoBehaviour {

    #region define parameter

    public DynamicTexture equipIcon;
    public UILabel equipName;
    public UISprite equipRare;
    public UILabel equipNum;
    public UISprite equipBg;
    /// <summary>
    /// Empty until SetEquipQuality runs. JPTreasureEffect passes this name to the resource manager,
    /// so a cell must be filled before the reveal starts.
    /// </summary>
    public string effectName = string.Empty;
    /// <summary>
    /// Stays -1 unless SetEquipInfo is given an id. SetPetInfo leaves it untouched.
    /// </summary>
    public int itemId = -1;

    public DynamicTexture petIcon;
    public UILabel petName;
    public UISprite petBg;

    public UISprite petShowBg;
    public DynamicTexture petShowIcon;
    public UILabel petShowName;
    public Transform petCardTra;
    public Transform petShowTra;

    public Transform petTra;
    public Transform equipTra;
    public Transform fashionUp;

    public GUIModel effect;
    /// <summary>
    /// Position in JPTreasureEffect.EffectItemsList, set at creation. The callbacks below send it
    /// back so the next item can be found.
    /// </summary>
    public int itemIndex;

    public NGUIButtonEvent showItemEvent;
    public NGUIButtonEvent showEquipEvent;
    public UILabel petNum;
    #endregion
    #region define property

    #endregion
    #region define function

    /// <summary>
    /// Switches the cell to its equipment panel. The button tag carries itemIndex as text, so item
    /// 4 is tagged "4".
    /// </summary>
    public void SetEquipInfo(string name ,string icon, int num, int quality, bool isFashionUp = false ,int ItemId = -1)
    {
        this.equipTra.gameObject.SetActive(true);
        this.petTra.gameObject.SetActive(false);
        this.equipIcon.SetTexture(icon);
        this.equipName.text = name;
        SetEquipQuality(quality);
        this.fashionUp.gameObject.SetActive(isFashionUp);
        this.itemId = ItemId;
        this.showEquipEvent.Tag = itemIndex.ToString();

        // The count label is shown only for stacks of more than one, and hidden otherwise.
        if (num > 1)
        {
            this.equipNum.gameObject.SetActive(true);
            this.equipNum.text = "x" + num;
        }
        else
        {
            this.equipNum.gameObject.SetActive(false);
        }
    }

    public void SetEquipQuality(int quality)
    {
        string tmp = "box1_bg";
        // Unknown quality values fall back to the same white look as normal. equipRare is turned
        // on first, and both of these branches hide it again.
        equipRare.enabled = true;
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                tmp = "box1_bg";
                equipRare.enabled = false;
                this.effectName = "fx_ui_chouka_white_normal";
                break;
            case EquipmentCommon.EquipQuality_E.green:
                tmp = "box2_bg";
                equipRare.spriteName = "icon_rare2";
                this.effectName = "fx_ui_chouka_green";
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                tmp = "box3_bg";
                equipRare.spriteName = "icon_rare3";
                this.effectName = "fx_ui_chouka_blue";
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                tmp = "box4_bg";
                equipRare.spriteName = "icon_rare4";
                this.effectName = "fx_ui_chouka_purple";
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                tmp = "box5_bg";
                equipRare.spriteName = "icon_rare5";
                this.effectName = "fx_ui_chouka_orange";
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                tmp = "box6_bg";
                equipRare.spriteName = "icon_rare6";
                this.effectName = "fx_ui_chouka_gold";
                break;
            default:
                this.effectName = "fx_ui_chouka_white_normal";
                equipRare.enabled = false;
                tmp = "box1_bg";
                break;
        }

        equipBg.spriteName = tmp;
    }

    /// <summary>
    /// Switches the cell to its pet panel with the card view showing and the show view hidden;
    /// ShowAllItems swaps the two at the end of the reveal. SetEquipQuality is still called, so
    /// effectName and the hidden equipment background also follow the pet's quality.
    /// </summary>
    public void SetPetInfo(string kpIcon,string showIcon,string kpBg,string showBg,string name,int quality,int num)
    {
        this.equipTra.gameObject.SetActive(false);
        this.petTra.gameObject.SetActive(true);
        this.petCardTra.localScale = Vector3.one;
        this.petShowTra.localScale = Vector3.zero;

        petShowIcon.SetTexture(showIcon);
        petIcon.SetTexture(kpIcon);
        petName.text = name;
        petShowName.text = name;
        petBg.spriteName = kpBg;
        petShowBg.spriteName = showBg;

        if (num > 1)
        {
            this.petNum.gameObject.SetActive(true);
            this.petNum.text = "x" + num;
        }
        else
        {
            this.petNum.gameObject.SetActive(false);
        }
        SetEquipQuality(quality);
    }

    /// <summary>
    /// Called by iTween as a message on this object when the grow tween ends, because that tween
    /// names no other target. JPTreasureEffect.Instance must already be set.
    /// </summary>
    public void OnMoveComplete()
    {
        JPTreasureEffect.Instance.OnMoveComplete(itemIndex);
    }

    /// <summary>
    /// Reached in the same way when the hold tween ends, moving the reveal on to the next index.
    /// </summary>
    public void OnShakeComplete()
    {
        JPTreasureEffect.Instance.OnShakeComplete(itemIndex);
    }
    #endregion
}
