/*
 * One slot of the pet treasure-opening display. Callers fill its labels and textures through
 * setters and store the opened object's id and type on it. They also set ItemIndex, so that
 * OnMoveComplete and OnSocalComplete can tell PetOpenTreasureEffect.Instance which slot finished.
 * Beyond forwarding these values to its NGUI widgets, the component holds no logic of its own.
 */
using UnityEngine;

public class PetOpenTreasureEffectItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UISprite bg;
    public UISprite iconChip;
    public UISprite effectBg;
    /// <summary>
    /// Stored only: nothing in this class reads needEffectBg or needRes, so callers read them back
    /// through the properties.
    /// </summary>
    private bool needEffectBg;

    /// <summary>
    /// Slot position that both completion callbacks report. It is write-only here and defaults to
    /// 0, so assign it before either callback fires or both will report slot 0.
    /// </summary>
    int itemIndex;
    public UILabel title;
    public UILabel itemNum;

    public UILabel petResNum;
    public DynamicTexture petResIcon;
    bool needRes = false;

    public UISprite petIconBg;
    public PetBagItem petItem;

    public Transform petShowItem;
    public UISprite petShowBg;
    public DynamicTexture petShowIcon;

    // 记录物品的id和type
    int objItemID = -1;
    int objItemType = -1;

    public bool NeedEffectBg
    {
        get
        {
            return needEffectBg;
        }

        set
        {
            needEffectBg = value;
        }
    }

    public int ItemIndex
    {
        set
        {
            itemIndex = value;
        }
    }

    public int ObjItemID
    {
        get
        {
            return objItemID;
        }

        set
        {
            objItemID = value;
        }
    }

    public int ObjItemType
    {
        get
        {
            return objItemType;
        }

        set
        {
            objItemType = value;
        }
    }

    public string Title
    {
        set
        {
            title.text = value;
        }
    }

    public string ItemNum
    {
        set
        {
            itemNum.text = value;
        }
    }

    public string PetResNum
    {
        set
        {
            petResNum.text = value;
        }
    }

    public bool NeedRes
    {
        get
        {
            return needRes;
        }
        set
        {
            needRes = value;
        }
    }

    public void SetPetIconBg(bool isEnable)
    {
        petIconBg.enabled = isEnable;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void SetQuality(string qualityIcon)
    {
        bg.spriteName = qualityIcon;
    }

    public void SetChipEnable(bool isEnable)
    {
        iconChip.enabled = isEnable;
    }

    public void SetEffectEnable(bool isEnable)
    {
        effectBg.enabled = isEnable;
    }

    public void SetTitleEnable(bool isEnable)
    {
        title.enabled = isEnable;
    }

    /// <summary>
    /// The count label is toggled through enabled, but the icon is hidden by scaling its transform
    /// to zero and shown at scale one, so the icon's GameObject stays active either way.
    /// </summary>
    public void SetPetResEnable(bool isEnable)
    {
        petResNum.enabled = isEnable;
        if (isEnable)
        {
            petResIcon.transform.localScale = Vector3.one;
        }
        else {
            petResIcon.transform.localScale = Vector3.zero;
        }
    }

    public void SetPetShowInfo(string bg, string icon)
    {
        petShowBg.spriteName = bg;
        petShowIcon.SetTexture(icon);
    }

    /// <summary>
    /// Forwards this slot's index to the PetOpenTreasureEffect singleton, which must already exist
    /// when this is called.
    /// </summary>
    public void OnMoveComplete()
    {
        PetOpenTreasureEffect.Instance.OnMoveComplete(itemIndex);
    }

    public void OnSocalComplete()
    {
        PetOpenTreasureEffect.Instance.OnSocalComplete(itemIndex);
    }
}
