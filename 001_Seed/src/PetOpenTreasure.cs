/*
 * Drives a draw panel and its reveal animation. PetOpenTreasure fills the cost, free-draw,
 * discount, ticket and activity widgets. PetOpenTreasureEffect animates the items that were drawn,
 * for a single draw or for a multi-item draw. Both classes publish a static Instance set in Awake,
 * and both show or hide nodes by setting localScale to one or zero rather than activating objects.
 * A reveal starts with CreateItems and then PlayOne or PlayTen, which only raise a flag that the
 * next Update acts on. For several items, iTween completion callbacks chain OnMoveComplete and
 * OnSocalComplete item by item until the last one lays out the grid, while StropItween jumps
 * straight to that final layout.
 */
using System;
using Seed;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A passive view: other code pushes strings and flags through Instance and the setters below, and
/// nothing here reads game state or computes prices.
/// </summary>
public class PetOpenTreasure : MonoBehaviour
{
    public UILabel coinlabel;
    public UILabel diamondlabel;
    public UILabel actCoinlabel;
    public UILabel actDiamondlabel;
    public UILabel oneCostReslabel;
    public Transform costOneResTran;
    public Transform costFreeResTran;
    public UILabel oneResFreelabel;
    public UILabel tenCostReslabel;
    public UILabel tenCostResTitlelabel;
    public UILabel oneCostDiamondlabel;
    public UILabel oneCostDiamondTitlelabel;
    public UILabel oneCostResTitlelabel;
    public Transform costOneDiamondTran;
    public Transform costFreeDiamondTran;
    public UILabel oneDiamondFreelabel;
    public UILabel tenCostDiamondlabel;
    public UILabel tenCostDiamondTitlelabel;
    public UILabel lblSpirit;
    public UILabel lblActivityDeadline;
    public Transform transActivity;
    public DynamicTexture spiritIcon;
    public UILabel lblDiscountTips;
    public UILabel lblOneTimeDiscount;
    public UILabel lblOneTimeOriginPrice;
    public UILabel lblOneTimeDonateNum;
    public UISprite sptOneTimeDonateIcon;
    public DynamicTexture dtOneTimeDonateIcon;
    public UILabel lblTenTimeDiscount;
    public UILabel lblTenTimeOriginPrice;
    public UILabel lblTenTimeDonateNum;
    public UISprite sptTenTimeDonateIcon;
    public DynamicTexture dtTenTimeDonateIcon;
    public UILabel ActivityTime;
    public MoveToHere move;
    public MoveToHere ActivityMove;
    public DynamicTexture ActivityTexOne;
    public DynamicTexture ActivityTexTen;
    public UILabel ActivityTitleOne;
    public UILabel ActivityTitleTen;
    public UILabel ActivityTitleLabel;
    public UILabel ActivityTimeLabel;
    public UILabel ActivityInstructLabel;
    public Transform ActivityBtn;
    public OpenTreasureObjsController PetOpenTreasureCtr;
    public GameObject PreviewObj;
    public GameObject TreasureObj;
    public DynamicTexture activityBgTex;
    public UILabel ActivityCostOne;
    public UILabel ActivityCostTen;
    public UISprite oneCostIcon;
    public UILabel ticketNum;
    public UISprite ticketIcon;
    public UISprite equipRaffleIcon;
    public UILabel equipRaffleLab;

    /// <summary>
    /// Assigned in Awake so other code can reach the panel without holding a reference; if several
    /// instances wake, the last one wins.
    /// </summary>
    public static PetOpenTreasure Instance = null;

        /// <summary>
        /// These write-only properties, down to TenCostDiamondTitlelabel, forward a string to the
        /// matching label's text and have no getter.
        /// </summary>
        public string Coinlabel { set { coinlabel.text = value; } }

        public string Diamondlabel { set { diamondlabel.text = value; } }

        public string ActCoinlabel { set { actCoinlabel.text = value; } }

        public string ActDiamondlabel { set { actDiamondlabel.text = value; } }

        public string OneCostReslabel { set { oneCostReslabel.text = value; } }

        public string OneResFreelabel { set { oneResFreelabel.text = value; } }

        public string TenCostReslabel { set { tenCostReslabel.text = value; } }

        public string TenCostResTitlelabel { set { tenCostResTitlelabel.text = value; } }

        public string OneCostDiamondlabel { set { oneCostDiamondlabel.text = value; } }

        public string OneCostDiamondTitlelabel { set { oneCostDiamondTitlelabel.text = value; } }

        public string OneCostResTitlelabel { set { oneCostResTitlelabel.text = value; } }

        public string OneDiamondFreelabel { set { oneDiamondFreelabel.text = value; } }

        public string TenCostDiamondlabel { set { tenCostDiamondlabel.text = value; } }

        public string TenCostDiamondTitlelabel { set { tenCostDiamondTitlelabel.text = value; } }


    void Awake()
    {
        Instance = this;
    }
    void Start() { }
    void Update() { }
    /// <summary>
    /// Chooses between two sprite names in the current atlas, depending on whether an activity is
    /// running.
    /// </summary>
    public void setEquipRaffleIcon(bool hasActivity)
    {
        equipRaffleIcon.spriteName = hasActivity ? "equipactivityraffle" : "equipnormalraffle";
    }
    public void setEquipRaffleLab(string text)
    {
        equipRaffleLab.text = text;
    }
    public void SetActivityCost(string costOne, string costTen)
    {
        ActivityCostOne.text = costOne;
        ActivityCostTen.text = costTen;
    }
    /// <summary>
    /// When isFree is true, the cost node and the parent of oneResFreelabel are hidden and
    /// costFreeResTran is shown; when false, the three scales are reversed. SetOneCostDiamondFree
    /// applies the same pattern to the diamond widgets.
    /// </summary>
    public void SetOneCostResFree(bool isFree)
    {
        if (isFree)
        {
            costOneResTran.localScale = Vector3.zero;
            costFreeResTran.localScale = Vector3.one;
            oneResFreelabel.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            costOneResTran.localScale = Vector3.one;
            costFreeResTran.localScale = Vector3.zero;
            oneResFreelabel.transform.parent.localScale = Vector3.one;
        }
    }
    public void SetOneCostDiamondFree(bool isFree)
    {
        if (isFree)
        {
            costOneDiamondTran.localScale = Vector3.zero;
            costFreeDiamondTran.localScale = Vector3.one;
            oneDiamondFreelabel.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            costOneDiamondTran.localScale = Vector3.one;
            costFreeDiamondTran.localScale = Vector3.zero;
            oneDiamondFreelabel.transform.parent.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// The single-draw and ten-draw activity textures always receive the same texture name.
    /// </summary>
    public void SetActivityTex(string name)
    {
        ActivityTexOne.SetTexture(name);
        ActivityTexTen.SetTexture(name);
    }
    /// <summary>
    /// Fills the discount block for both purchase options. Each widget is hidden when its string is
    /// exactly string.Empty and shown with the text otherwise, so the caller controls what appears
    /// per field.
    /// </summary>
    public void SetDiscountInfo(string discountTips, PetOpenTreasure.DiscountInfo oneTimeDiscount, PetOpenTreasure.DiscountInfo tenTimeDiscount)
    {
        // The whole block, which is the grandparent of the tips label, is made visible first; the
        // parts below then hide themselves one by one.
        lblDiscountTips.transform.parent.parent.transform.localScale = Vector3.one;
        if (discountTips == string.Empty)
        {
            lblDiscountTips.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            lblDiscountTips.transform.parent.localScale = Vector3.one;
            lblDiscountTips.text = discountTips;
        }

        // The ratio label scales itself, while the price and the icon scale their parent node so
        // that any sibling decoration goes with them.
        if (oneTimeDiscount.discountRatio == string.Empty)
        {
            lblOneTimeDiscount.transform.localScale = Vector3.zero;
        }
        else
        {
            lblOneTimeDiscount.transform.localScale = Vector3.one;
            lblOneTimeDiscount.text = oneTimeDiscount.discountRatio;
        }
        if (oneTimeDiscount.originalPrice == string.Empty)
        {
            lblOneTimeOriginPrice.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            lblOneTimeOriginPrice.transform.parent.localScale = Vector3.one;
            lblOneTimeOriginPrice.text = oneTimeDiscount.originalPrice;
        }
        if (oneTimeDiscount.rewardIcon == string.Empty)
        {
            sptOneTimeDonateIcon.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            sptOneTimeDonateIcon.transform.parent.localScale = Vector3.one;
            // A name found in the sprite's atlas is drawn as a UISprite. Any other name is passed
            // to the DynamicTexture as a texture name, and only one of the two stays visible.
            if (sptOneTimeDonateIcon.atlas.GetSprite(oneTimeDiscount.rewardIcon) == null)
            {
                sptOneTimeDonateIcon.transform.localScale = Vector3.zero;
                dtOneTimeDonateIcon.transform.localScale = Vector3.one;
                dtOneTimeDonateIcon.SetTexture(oneTimeDiscount.rewardIcon);
            }
            else
            {
                sptOneTimeDonateIcon.transform.localScale = Vector3.one;
                dtOneTimeDonateIcon.transform.localScale = Vector3.zero;
                sptOneTimeDonateIcon.spriteName = oneTimeDiscount.rewardIcon;
            }
            // The reward count is written only when an icon is given, so with an empty icon the
            // hidden label keeps its earlier text.
            lblOneTimeDonateNum.text = oneTimeDiscount.rewardNum;
        }

        // The ten-draw option follows exactly the same rules as the single-draw option above.
        if (tenTimeDiscount.discountRatio == string.Empty)
        {
            lblTenTimeDiscount.transform.localScale = Vector3.zero;
        }
        else
        {
            lblTenTimeDiscount.transform.localScale = Vector3.one;
            lblTenTimeDiscount.text = tenTimeDiscount.discountRatio;
        }
        if (tenTimeDiscount.originalPrice == string.Empty)
        {
            lblTenTimeOriginPrice.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            lblTenTimeOriginPrice.transform.parent.localScale = Vector3.one;
            lblTenTimeOriginPrice.text = tenTimeDiscount.originalPrice;
        }
        if (tenTimeDiscount.rewardIcon == string.Empty)
        {
            sptTenTimeDonateIcon.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            sptTenTimeDonateIcon.transform.parent.localScale = Vector3.one;
            if (sptTenTimeDonateIcon.atlas.GetSprite(tenTimeDiscount.rewardIcon) == null)
            {
                sptTenTimeDonateIcon.transform.localScale = Vector3.zero;
                dtTenTimeDonateIcon.transform.localScale = Vector3.one;
                dtTenTimeDonateIcon.SetTexture(tenTimeDiscount.rewardIcon);
            }
            else
            {
                sptTenTimeDonateIcon.transform.localScale = Vector3.one;
                dtTenTimeDonateIcon.transform.localScale = Vector3.zero;
                sptTenTimeDonateIcon.spriteName = tenTimeDiscount.rewardIcon;
            }
            lblTenTimeDonateNum.text = tenTimeDiscount.rewardNum;
        }
    }
    /// <summary>
    /// A null or empty icon leaves the current sprite unchanged instead of clearing it.
    /// </summary>
    public void setCostIcon(string icon)
    {
        if (!string.IsNullOrEmpty(icon))
        {
            oneCostIcon.spriteName = icon;
        }
    }
    public void setTicketNum(string num)
    {
        ticketNum.text = num;
    }
    /// <summary>
    /// Assigns the sprite name only when it differs from the current one.
    /// </summary>
    public void setTicketIcon(string icon)
    {
        if (ticketIcon.spriteName != icon)
        {
            ticketIcon.spriteName = icon;
        }
    }


    /// <summary>
    /// Carries the display strings for one purchase option; SetDiscountInfo does not read
    /// resourceType.
    /// </summary>
    public class DiscountInfo
    {
        public string discountRatio;
        public string originalPrice;
        public string resourceType;
        public string rewardIcon;
        public string rewardNum;
    }

}

/// <summary>
/// Plays the reveal for drawn items. It uses clones of CopyItem, the scene transforms below and
/// iTween callbacks that are addressed by method name, so renaming those methods breaks the chain.
/// </summary>
public class PetOpenTreasureEffect : MonoBehaviour
{
    public Transform endPos;
    /// <summary>
    /// Grid slots for the final layout, indexed by item position, so there must be at least as many
    /// entries as items in EffectItemsList.
    /// </summary>
    public Transform[] Poses;
    /// <summary>
    /// Template that CreateItems clones; it is itself hidden once the clones exist.
    /// </summary>
    public GameObject CopyItem;
    public GameObject oneEffect;
    public Transform oneConfirmBtn;
    public Transform oneBtn;
    public Transform tenConfirmBtn;
    public Transform tenBtn;
    public Transform tenTran;
    public Transform oneTran;
    /// <summary>
    /// Optional sound hooks, each null-checked before use: playEffectMusic fires when a reveal
    /// effect spawns, and playOneMusic fires when an item finishes its reveal.
    /// </summary>
    public PetOpenTreasureEffect.PlayOneMusic playOneMusic;
    public PetOpenTreasureEffect.PlayTenMusic playTenMusic;
    public PetOpenTreasureEffect.PlayEffectMusic playEffectMusic;
    public Transform oneModelTran;
    public UILabel onePetResNum;
    public DynamicTexture onePetResIcon;
    public Transform oneHasModeTran;
    public Transform tenHasModeTran;
    public UILabel onePetName;
    public UILabel oneCostNum;
    public UILabel tenCostNum;
    public UISprite oneCostIcon;
    public UISprite tenCostIcon;
    /// <summary>
    /// Request flags set by the first call to PlayTen or PlayOne and consumed by Update on the next
    /// frame; isPlayOneMode also keeps the single-card effect timer running.
    /// </summary>
    private bool isPlayTen;
    private bool isPlayOne;
    private bool isPlayOneMode;
    public GameObject card;
    public UIWidget frontWidget;
    public PetBagItem oneCardObject;
    /// <summary>
    /// Seconds counted while isPlayOneMode is set; reset to 0 when the timer fires.
    /// </summary>
    public float accTime;
    /// <summary>
    /// Resource name of the effect spawned around the card when PlayOne runs in model mode.
    /// </summary>
    public string oneCardShowEffect;
    public Transform skip;
    /// <summary>
    /// Holds the most recently spawned reveal effect; each spawn overwrites it, and ShowAllItems
    /// destroys the one it holds.
    /// </summary>
    private GameObject receiveEffect;
    /// <summary>
    /// Clones built by CreateItems in index order, so each clone's ItemIndex and button Tag equal
    /// its position in this list.
    /// </summary>
    public List<PetOpenTreasureEffectItem> EffectItemsList = new List<PetOpenTreasureEffectItem>();

    public static PetOpenTreasureEffect Instance = null;

        public string OnePetResNum { set { onePetResNum.text = value; } }

        public string OnePetName { set { onePetName.text = value; } }

        public string OneCostNum { set { oneCostNum.text = value; } }

        public string TenCostNum { set { tenCostNum.text = value; } }

        public string OneCostIcon { set { oneCostIcon.spriteName = value; } }

         public string TenCostIcon { set { tenCostIcon.spriteName = value; } }


    void Awake()
    {
        Instance = this;
    }
    void Start() { }
    /// <summary>
    /// Second half of the two-step start. A call to PlayTen or PlayOne only sets a flag; here the
    /// same method runs again with the flag still true, so its body executes, and then the flag is
    /// cleared. PlayTen is handled before PlayOne when both are pending.
    /// </summary>
    void Update()
    {
        if (isPlayTen)
        {
            PlayTen();
            isPlayTen = false;
        }
        if (isPlayOne)
        {
            PlayOne(isPlayOneMode);
            isPlayOne = false;
        }
        // The single-card timer. At 60 frames per second, accTime passes 3 after about 181 frames;
        // the card effect on oneCardObject is then switched off and the timer stops.
        if (isPlayOneMode)
        {
            accTime += Time.deltaTime;
            if (accTime > 3f)
            {
                oneCardObject.ShowCardEffect(false);
                isPlayOneMode = false;
                accTime = 0f;
            }
        }
    }
    /// <summary>
    /// Replaces any previous items with count fresh clones placed under CopyItem's parent, each
    /// hidden at zero scale at the parent's origin. For example, the fourth clone gets ItemIndex 3,
    /// Tag "3" and the name item_3.
    /// </summary>
    public void CreateItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject itemObj = Instantiate(CopyItem) as GameObject;
            itemObj.transform.parent = CopyItem.transform.parent;
            itemObj.transform.localScale = Vector3.zero;
            itemObj.transform.localPosition = Vector3.zero;
            PetOpenTreasureEffectItem item = itemObj.GetComponent<PetOpenTreasureEffectItem>();
            item.ItemIndex = i;
            item.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
            item.name = "item_" + i.ToString();
            EffectItemsList.Add(item);
        }
        CopyItem.transform.localScale = Vector3.zero;
    }
    /// <summary>
    /// Destroys the clones along with this component.
    /// </summary>
    void OnDestroy()
    {
        ClearItems();
    }
    /// <summary>
    /// Also hides all four result buttons, which stay hidden until a reveal finishes and shows them
    /// again.
    /// </summary>
    void ClearItems()
    {
        tenConfirmBtn.localScale = Vector3.zero;
        tenBtn.localScale = Vector3.zero;
        oneConfirmBtn.localScale = Vector3.zero;
        oneBtn.localScale = Vector3.zero;
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            Destroy(EffectItemsList[i].gameObject);
        }
        EffectItemsList.Clear();
    }
    /// <summary>
    /// Direct index into EffectItemsList, valid from 0 to count minus 1 after CreateItems.
    /// </summary>
    public PetOpenTreasureEffectItem GetItem(int index)
    {
        return EffectItemsList[index];
    }
    /// <summary>
    /// Starts the chained reveal with item 0. It shows the ten-draw node, hides the single-draw
    /// node, spawns an effect at (0,150,0) beside the item and scales the item in from zero.
    /// </summary>
    public void PlayTen()
    {
        // On a call from outside Update, only a request is recorded; the real work happens on the
        // next frame.
        if (!isPlayTen)
        {
            isPlayTen = true;
            return;
        }
        tenTran.localScale = Vector3.one;
        oneTran.localScale = Vector3.zero;
        oneEffect.SetActive(false);

        // At least one item must already exist from CreateItems.
        PetOpenTreasureEffectItem first = EffectItemsList[0];
        if (!first.petItem.showEffectName.Equals(string.Empty))
        {
            receiveEffect = Seed.App.game.resMgr.Instantiate(first.petItem.showEffectName, false) as GameObject;
            first.transform.localPosition = new Vector3(0f, 150f, 0f);
            receiveEffect.transform.parent = first.transform.parent;
            receiveEffect.transform.localPosition = new Vector3(0f, 150f, 0f);
            receiveEffect.transform.localScale = Vector3.one;
            Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                // Setting the queue one above the front widget's NGUI draw call makes the particle
                // materials render after that panel, so the effect appears on top of it.
                renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
            }
            // The delay is 2.5 s when the item's petItem names its own show effect and 0.7 s with
            // the default effect. With no oncompletetarget, iTween sends OnMoveComplete to the
            // item's own object rather than to this component.
            iTween.ScaleFrom(first.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 2.5f, "oncomplete", "OnMoveComplete"));
        }
        else
        {
            receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
            first.transform.localPosition = new Vector3(0f, 150f, 0f);
            receiveEffect.transform.parent = first.transform.parent;
            receiveEffect.transform.localPosition = new Vector3(0f, 150f, 0f);
            receiveEffect.transform.localScale = Vector3.one;
            Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
            }
            iTween.ScaleFrom(first.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
        }
        if (playEffectMusic != null)
        {
            playEffectMusic();
        }
    }
    /// <summary>
    /// Shows or hides the resource node of the single-draw result; SetTenPetResEnable does the same
    /// for the ten-draw result.
    /// </summary>
    public void SetOnePetResEnable(  bool isEnable)
    {
        oneHasModeTran.localScale = isEnable ? Vector3.one : Vector3.zero;
    }
    public void SetTenPetResEnable(  bool isEnable)
    {
        tenHasModeTran.localScale = isEnable ? Vector3.one : Vector3.zero;
    }
    /// <summary>
    /// Reveals a single result. In model mode the card scales in next to oneCardShowEffect;
    /// otherwise the first generated item appears at endPos with the default effect.
    /// </summary>
    public void PlayOne(  bool isMode)
    {
        // Stores isMode so that Update can pass it back on the next frame; it also starts the
        // 3-second card timer.
        if (!isPlayOne)
        {
            isPlayOne = true;
            isPlayOneMode = isMode;
            return;
        }
        oneTran.localScale = Vector3.one;
        tenTran.localScale = Vector3.zero;
        oneEffect.SetActive(true);
        if (isMode)
        {
            oneModelTran.localScale = Vector3.one;
            receiveEffect = Seed.App.game.resMgr.Instantiate(oneCardShowEffect, false) as GameObject;
            receiveEffect.transform.parent = card.transform.parent;
            receiveEffect.transform.localPosition = Vector3.zero;
            receiveEffect.transform.localScale = Vector3.one;
            Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
            }
            // Here the callback is directed at this component with the card as its parameter, so
            // OnMagnifyEnd receives the object that finished scaling.
            iTween.ScaleFrom(card, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "delay", 2.5f, "oncompletetarget", gameObject, "oncompleteparams", card, "oncomplete", "OnMagnifyEnd"));
        }
        else
        {
            oneModelTran.localScale = Vector3.zero;
            receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
            receiveEffect.transform.parent = endPos;
            receiveEffect.transform.localPosition = Vector3.zero;
            receiveEffect.transform.localScale = Vector3.one;
            // In the plain case, the first generated item is reparented under endPos and centred
            // there together with the effect, so CreateItems must have produced at least one item.
            GameObject firstObj = EffectItemsList[0].gameObject;
            firstObj.transform.parent = endPos;
            firstObj.transform.localPosition = Vector3.zero;
            Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
            }
            iTween.ScaleFrom(firstObj, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "delay", 0.7f, "oncompletetarget", gameObject, "oncompleteparams", firstObj, "oncomplete", "OnMagnifyEnd"));
        }
    }
    /// <summary>
    /// Runs when one item has finished scaling in; index is that item's position in
    /// EffectItemsList.
    /// </summary>
    public void OnMoveComplete(  int index)
    {
        PetOpenTreasureEffectItem item = EffectItemsList[index];
        if (item.NeedEffectBg)
        {
            item.SetEffectEnable(true);
        }
        item.SetTitleEnable(true);
        item.SetPetResEnable(item.NeedRes);
        // With exactly one item the chain ends here: the title moves down to y = -135 and the
        // single-draw buttons appear.
        if (EffectItemsList.Count == 1)
        {
            Vector3 titlePos = item.title.transform.localPosition;
            titlePos.y = -135f;
            item.title.transform.localPosition = titlePos;
            oneConfirmBtn.localScale = Vector3.one;
            oneBtn.localScale = Vector3.one;
        }
        else if (!item.petItem.showEffectName.Equals(string.Empty))
        {
            // With several items, an item that has its own show effect grows to 1.5, while others
            // settle at 1, over 1.2 s. OnSocalComplete then continues the chain, again sent to the
            // item's object.
            iTween.ScaleTo(item.gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1.5f), "time", 1.2f, "oncomplete", "OnSocalComplete"));
        }
        else
        {
            iTween.ScaleTo(item.gameObject, iTween.Hash("scale", Vector3.one, "time", 1.2f, "oncomplete", "OnSocalComplete"));
        }
        // Resets the tilt and stops RotateInCircle so the revealed item sits upright and still.
        item.transform.localEulerAngles = Vector3.zero;
        RotateInCircle rotate = item.GetComponent<RotateInCircle>();
        rotate.enabled = false;
        // A petItem at full scale counts as the visible card, and only then is its card effect
        // turned on.
        if (item.petItem.transform.localScale == Vector3.one)
        {
            item.petItem.ShowCardEffect(true);
        }
        if (playOneMusic != null)
        {
            playOneMusic();
        }
    }
    /// <summary>
    /// Completion callback for PlayOne, reached by name through iTween, so it is called although it
    /// is private. It stops any rotation, squares the object up and settles it at scale one over
    /// 0.2 s.
    /// </summary>
    private void OnMagnifyEnd(  GameObject go)
    {
        RotateInCircle rotate = go.GetComponent<RotateInCircle>();
        if (rotate != null)
        {
            rotate.enabled = false;
        }
        go.transform.localEulerAngles = Vector3.zero;
        iTween.ScaleTo(go, iTween.Hash("scale", Vector3.one, "time", 0.2f));
        if (playOneMusic != null)
        {
            playOneMusic();
        }
    }
    /// <summary>
    /// Advances the multi-item chain. With ten items, indexes 0 to 8 hide the current item and
    /// start revealing the next one, while index 9 lays out the grid instead.
    /// </summary>
    public void OnSocalComplete(  int index)
    {
        if (index + 1 == EffectItemsList.Count)
        {
            // Each item moves to its Poses slot at full scale, and visible petItem cards are
            // swapped for petShowItem; the ten-draw buttons then appear and skip is hidden.
            for (int i = 0; i < EffectItemsList.Count; i++)
            {
                PetOpenTreasureEffectItem item = EffectItemsList[i];
                item.transform.localPosition = Poses[i].transform.localPosition;
                item.transform.localScale = Vector3.one;
                if (item.petItem.cardEffectNode.gameObject != null)
                {
                    item.petItem.cardEffectNode.gameObject.SetActive(false);
                }
                if (item.petItem.transform.localScale == Vector3.one)
                {
                    item.petItem.CloseCardEffect();
                    item.petItem.transform.localScale = Vector3.zero;
                    item.petShowItem.localScale = Vector3.one;
                }
            }
            tenConfirmBtn.localScale = Vector3.one;
            tenBtn.localScale = Vector3.one;
            skip.localScale = Vector3.zero;
        }
        if (index + 1 < EffectItemsList.Count)
        {
            PetOpenTreasureEffectItem current = EffectItemsList[index];
            PetOpenTreasureEffectItem next = EffectItemsList[index + 1];
            // The current item is hidden before the next one is revealed at the same (0,150,0)
            // spot, so only one item shows at a time.
            current.transform.localScale = Vector3.zero;
            if (current.petItem.cardEffectNode.gameObject != null)
            {
                current.petItem.cardEffectNode.gameObject.SetActive(false);
            }
            if (!next.petItem.showEffectName.Equals(string.Empty))
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate(next.petItem.showEffectName, false) as GameObject;
                next.transform.localPosition = new Vector3(0f, 150f, 0f);
                receiveEffect.transform.parent = next.transform.parent;
                receiveEffect.transform.localPosition = new Vector3(0f, 150f, 0f);
                receiveEffect.transform.localScale = Vector3.one;
                Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renderers.Length; i++)
                {
                    renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
                }
                iTween.ScaleFrom(next.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 2.5f, "oncomplete", "OnMoveComplete"));
            }
            else
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                next.transform.localPosition = new Vector3(0f, 150f, 0f);
                receiveEffect.transform.parent = next.transform.parent;
                receiveEffect.transform.localPosition = new Vector3(0f, 150f, 0f);
                receiveEffect.transform.localScale = Vector3.one;
                Renderer[] renderers = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renderers.Length; i++)
                {
                    renderers[i].renderer.material.renderQueue = frontWidget.drawCall.finalRenderQueue + 1;
                }
                iTween.ScaleFrom(next.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            if (playEffectMusic != null)
            {
                playEffectMusic();
            }
        }
    }
    /// <summary>
    /// Skip handler: stops every item's iTween so that no pending completion callback continues the
    /// chain, then jumps to the final layout.
    /// </summary>
    public void StropItween()
    {
        skip.localScale = Vector3.zero;
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            iTween.Stop(EffectItemsList[i].gameObject);
        }
        ShowAllItems();
    }
    /// <summary>
    /// Brings every item to its end state in one pass, combining the per-item steps of
    /// OnMoveComplete with the grid layout from OnSocalComplete's last step, without animation or
    /// sound. Poses needs an entry for each item.
    /// </summary>
    public void ShowAllItems()
    {
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            PetOpenTreasureEffectItem item = EffectItemsList[i];
            item.transform.localPosition = Poses[i].transform.localPosition;
            item.transform.localScale = Vector3.one;
            if (item.petItem.cardEffectNode.gameObject != null)
            {
                item.petItem.cardEffectNode.gameObject.SetActive(false);
            }
            if (item.NeedEffectBg)
            {
                item.SetEffectEnable(true);
            }
            item.SetTitleEnable(true);
            item.SetPetResEnable(item.NeedRes);
            item.transform.localEulerAngles = Vector3.zero;
            RotateInCircle rotate = item.GetComponent<RotateInCircle>();
            rotate.enabled = false;
            if (item.petItem.transform.localScale == Vector3.one)
            {
                item.petItem.CloseCardEffect();
                item.petItem.transform.localScale = Vector3.zero;
                item.petShowItem.localScale = Vector3.one;
            }
        }
        tenConfirmBtn.localScale = Vector3.one;
        tenBtn.localScale = Vector3.one;
        // Only the effect referenced last is destroyed here; the field is cleared so a second call
        // skips this step.
        if (receiveEffect != null)
        {
            Destroy(receiveEffect);
            receiveEffect = null;
        }
    }
    /// <summary>
    /// Hides the single-card model and closes oneCardObject's card effect, independently of the
    /// 3-second timer in Update.
    /// </summary>
    public void CloseOneCardEffect()
    {
        oneModelTran.localScale = Vector3.zero;
        oneCardObject.CloseCardEffect();
    }


    /// <summary>
    /// Parameterless sound callbacks that are assigned from outside through the fields above.
    /// </summary>
    public delegate void PlayEffectMusic();

    public delegate void PlayOneMusic();

    public delegate void PlayTenMusic();

}
