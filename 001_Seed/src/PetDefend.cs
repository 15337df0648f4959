/*
 * Holds the widgets of a pet defence screen and exposes setters that the screen logic calls to
 * fill and switch them. Awake publishes the component through a static Instance, so callers reach
 * the most recently woken copy. Visibility is switched by setting transforms to zero or unit scale
 * rather than deactivating objects, and three tab methods show one panel each while moving a
 * highlight to the matching button.
 */
using UnityEngine;
public class PetDefend : MonoBehaviour {

    /// <summary>
    /// Overwritten in Awake; holds whichever instance woke last.
    /// </summary>
    public static PetDefend Instance = null;

    public UILabel Goldlabel;
    public UILabel Coinlabel;

    public Transform OpenBookInfoTran;
    public Transform OpenAttrInfoTran;
    public UILabel maxUpgrade;
    public PetItemsDefendControl petItemsDefendControl;

    /// <summary>
    /// Write-only properties like this pass text straight to the label declared below.
    /// </summary>
    public string OpenLevel
    {
        set
        {
            openLevel.text = value;
        }
    }
    public UILabel openLevel;

    public string AttrName
    {
        set
        {
            attrName.text = value;
        }
    }
    public UILabel attrName;
    public string AttrCurVal
    {
        set
        {
            attrCurVal.text = value;
        }
    }
    public UILabel attrCurVal;
    public string AttrNextVal
    {
        set
        {
            attrNextVal.text = value;
        }
    }
    public UILabel attrNextVal;
    public string UseTitleLab
    {
        set
        {
            useTitleLab.text = value;
        }
    }
    public UILabel useTitleLab;
    public DynamicTexture[] bookResIcon;
    public UISprite[] bookResBg;
    public UILabel[] bookResNum;
    public Transform[] bookResTran;
    public UISprite[] attrResBg;
    public DynamicTexture[] attrResIcon;
    public UILabel[] attrResVal;
    public Transform[] attrResTran;
    public UILabel[] propVal;
    public UISprite[] dotIcon;
    public UISprite[] dotBg;
    public Transform dotEffect;

    public Transform Model;
    public Transform PetLabInfo;

    public Transform attrTran;
    public Transform petsTran;
    public Transform booksTran;
    public Transform attrBtnTran;
    public Transform petsListBtnTran;
    public Transform effectBtnTran;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
    }

    public void SetOpenInfo(bool isOpen)
    {
        // The max-upgrade label is hidden on every call; SetMaxUpgrade must run afterward to show
        // it.
        maxUpgrade.enabled = false;
        if (isOpen)
        {
            // When open, the attribute panel and model show and the book panel and fallback label
            // hide; when closed it is the reverse.
            OpenAttrInfoTran.localScale = Vector3.one;
            OpenBookInfoTran.localScale = Vector3.zero;

            PetLabInfo.GetComponent<UILabel>().enabled = true;
            Model.localScale = Vector3.one;
        }
        else
        {
            OpenAttrInfoTran.localScale = Vector3.zero;
            OpenBookInfoTran.localScale = Vector3.one;

            PetLabInfo.GetComponent<UILabel>().enabled = false;
            Model.localScale = Vector3.zero;
        }
    }

    public void SetMaxUpgrade()
    {
        // Replaces the attribute info with the max-level label.
        OpenAttrInfoTran.localScale = Vector3.zero;
        maxUpgrade.enabled = true;
    }

    public void SetModel(bool hasModel)
    {
        // The text label stands in for the model when there is none.
        if (hasModel)
        {
            PetLabInfo.GetComponent<UILabel>().enabled = false;
            Model.localScale = Vector3.one;
        }
        else
        {
            PetLabInfo.GetComponent<UILabel>().enabled = true;
            Model.localScale = Vector3.zero;
        }
    }

    public void SetPropVal(int index, string valStr)
    {
        propVal[index].text = valStr;
    }

    public void SetDotIcon(int index, string icon)
    {
        dotIcon[index].spriteName = icon;
    }

    public void SetDotBgIcon(int index, string icon)
    {
        dotBg[index].spriteName = icon;
    }

    public void SetDotEffect(int index)
    {
        dotEffect.localScale = Vector3.zero;
    }

    public void SetBookResCount(int count)
    {
        // The first count slots are shown and the rest hidden; count above the array length
        // throws.
        for (int i = 0; i < count; ++i)
        {
            bookResTran[i].localScale = Vector3.one;
        }

        for (int i = count; i < bookResTran.Length; ++i)
        {
            bookResTran[i].localScale = Vector3.zero;
        }
    }

    public void SetBookResInfo(int index, string icon, string iconBg, string num)
    {
        bookResIcon[index].SetTexture(icon);
        bookResBg[index].spriteName = iconBg;
        bookResNum[index].text = num;
    }

    public void SetAttrResCount(int count)
    {
        for (int i = 0; i < count; ++i)
        {
            attrResTran[i].localScale = Vector3.one;
        }

        for (int i = count; i < attrResTran.Length; ++i)
        {
            attrResTran[i].localScale = Vector3.zero;
        }
    }

    public void SetAttrResInfo(int index, string icon, string iconBg, string num)
    {
        attrResIcon[index].SetTexture(icon);
        attrResBg[index].spriteName = iconBg;
        attrResVal[index].text = num;
    }

    public void ShowAttrTab()
    {
        attrTran.localScale = Vector3.one;
        petsTran.localScale = Vector3.zero;
        booksTran.localScale = Vector3.zero;
        effectBtnTran.localScale = Vector3.one;
        // The highlight is moved to the pressed button's world position.
        effectBtnTran.position = attrBtnTran.position;
    }

    public void ShowBookTab()
    {
        attrTran.localScale = Vector3.zero;
        petsTran.localScale = Vector3.zero;
        booksTran.localScale = Vector3.one;
        // The highlight is hidden on the book tab.
        effectBtnTran.localScale = Vector3.zero;
    }

    public void ShowPetTab()
    {
        attrTran.localScale = Vector3.zero;
        petsTran.localScale = Vector3.one;
        booksTran.localScale = Vector3.zero;
        effectBtnTran.localScale = Vector3.one;
        effectBtnTran.position = petsListBtnTran.position;
    }

}
