/*
 * Plays the reveal sequence for a batch of drawn rewards and lays them out afterwards. Play slides
 * the background and girl, OnMoveGirlComplete shows the effect, and OnShowEffectComplete clears
 * the stage and calls PlayItems, which grows the first item at bornPos. When an item's tween
 * finishes, JPTreasureEffectItem passes that item's itemIndex back to OnMoveComplete and then to
 * OnShakeComplete. These two methods chain on to the next index until ShowAllItems puts every item
 * in its slot. CreateItems must run first, because every step looks up EffectItemsList by
 * itemIndex, and StopItween cuts the chain short.
 */
using UnityEngine;
using System.Collections.Generic;

public class JPTreasureEffect : MonoBehaviour {

    #region define parameter

    public delegate void PlayOneMusic();
    public delegate void PlayEffectMusic();
    public delegate void PlayGirlMusic();
    public delegate void PlayBgMusic();

    /// <summary>
    /// Template cloned by CreateEffectItem. The clones share its parent, and CreateItems hides the
    /// template itself by scaling it to zero.
    /// </summary>
    public GameObject effectItem;
    public Transform oneBtnTra;
    public Transform tenBtnTra;
    public Transform skipTra;
    public Transform bornPos;
    public UISprite oneCostIcon;
    public UISprite tenCostIcon;
    public UILabel oneCostLabel;
    public UILabel tenCostLabel;
    /// <summary>
    /// Items in reveal order. Each item's itemIndex equals its position here, and the tween
    /// callbacks rely on that to find the next item.
    /// </summary>
    public List<JPTreasureEffectItem> EffectItemsList = new List<JPTreasureEffectItem>();
    /// <summary>
    /// Layout slots used by ShowAllItems, matched to items by index, so this list needs at least as
    /// many entries as EffectItemsList. Their shared parent is moved as one group.
    /// </summary>
    public List<Transform> EffectItemPosList = new List<Transform>();
    public NGUIButtonEvent oneBtnEvent;
    public NGUIButtonEvent tenBtnEvent;
    /// <summary>
    /// Effect spawned for the item being revealed. ShowAllItems destroys the one held here when the
    /// reveal ends or is skipped.
    /// </summary>
    private GameObject receiveEffect;
    public Transform ticketTra;
    public Transform oneDiamondTra;
    /// <summary>
    /// Optional sound hooks set from outside. Each is checked for null before it is called, so
    /// leaving one unset only skips that sound.
    /// </summary>
    public PlayOneMusic playOneMusic;
    public PlayEffectMusic playEffectMusic;
    public Transform bgTra;
    public Transform girlTra;
    public GUIModel effectModel;
    public Transform effectTra;
    public PlayOneMusic playGirlMusic;
    public PlayOneMusic playBgMusic;
    #endregion
    #region define property

    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins. Items call back into the reveal
    /// through this reference.
    /// </summary>
    public static JPTreasureEffect Instance = null;

    #endregion
    #region define function

    void Awake()
    {
        Instance = this;
    }

    void Start () {

    }

    void Update () {
	
	}

    /// <summary>
    /// Fills both price labels and icons, then shows either the ticket marker or the diamond marker
    /// by setting one to scale one and the other to zero. Throughout this UI, zero scale is how
    /// things are hidden.
    /// </summary>
    public void SetCostInfo(string oneCost,string tenCost,string oneIcon ,string tenIcon, bool isTicket)
    {
        this.oneCostLabel.text = oneCost;
        this.tenCostLabel.text = tenCost;
        this.oneCostIcon.spriteName = oneIcon;
        this.tenCostIcon.spriteName = tenIcon;

        if (isTicket)
        {
            this.ticketTra.localScale = Vector3.one;
            this.oneDiamondTra.localScale = Vector3.zero;
        }
        else
        {
            this.ticketTra.localScale = Vector3.zero;
            this.oneDiamondTra.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Rebuilds the item list from scratch. ClearItems runs first, so old clones are destroyed and
    /// indices restart at zero; for a count of 10 the items are indexed 0 to 9.
    /// </summary>
    public void CreateItems(int count)
    {
        ClearItems();

        for (int i = 0; i < count; i++)
        {
            CreateEffectItem(i);
        }

        effectItem.transform.localScale = Vector3.zero;
    }

    public void CreateEffectItem(int index)
    {
        GameObject item = Object.Instantiate(effectItem) as GameObject;
        item.transform.parent = effectItem.transform.parent;
        // Clones start invisible at the parent's origin, and the reveal tweens scale them up one
        // at a time.
        item.transform.localScale = Vector3.zero;
        item.transform.localPosition = Vector3.zero;

        JPTreasureEffectItem efItem = item.GetComponent<JPTreasureEffectItem>();
        efItem.itemIndex = index;
        // This renames the cloned GameObject, for example to item_3.
        efItem.name = "item_" + index;
        this.EffectItemsList.Add(efItem);
    }

    void OnDestroy()
    {
        ClearItems();
    }

    /// <summary>
    /// Hides both buttons and destroys every clone. Object.Destroy takes effect at the end of the
    /// frame, but the list is emptied at once, so Count is zero straight away.
    /// </summary>
    void ClearItems()
    {
        this.oneBtnTra.localScale = Vector3.zero;
        this.tenBtnTra.localScale = Vector3.zero;

        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            Object.Destroy(EffectItemsList[i].gameObject);
        }

        EffectItemsList.Clear();
    }

    /// <summary>
    /// Runs when an item's hold tween ends. With 10 items, index 9 satisfies index + 1 == Count, so
    /// every item is laid out and the skip control hidden. Any smaller index hides the current item
    /// and starts revealing index + 1. The two tests cannot both hold.
    /// </summary>
    public void OnShakeComplete(int index)
    {
        if (index + 1 ==  EffectItemsList.Count)
        {
            ShowAllItems();
            this.skipTra.localScale = Vector3.zero;
        }

        if (index + 1 < EffectItemsList.Count)
        {

            EffectItemsList[index].gameObject.SetActive(false);
            //设置物品的父级
            if (this.EffectItemsList[index + 1].effectName.Equals("fx_ui_chouka_white_normal")) {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                this.receiveEffect.transform.parent = this.EffectItemsList[index + 1].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                // The item is moved to bornPos, the spot where each reveal starts, and grows from
                // zero scale there.
                this.EffectItemsList[index + 1].gameObject.transform.parent = this.bornPos.transform;
                this.EffectItemsList[index + 1].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[index + 1].effect.UpCount = 0;
                // No oncompletetarget is given, so iTween sends OnMoveComplete to the item itself,
                // which forwards its itemIndex back to this class.
                iTween.ScaleTo(this.EffectItemsList[index + 1].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate(this.EffectItemsList[index + 1].effectName, false) as GameObject;
                this.receiveEffect.transform.parent = this.EffectItemsList[index + 1].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                this.EffectItemsList[index + 1].gameObject.transform.parent = this.bornPos.transform;
                this.EffectItemsList[index + 1].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[index + 1].effect.UpCount = 0;
                iTween.ScaleTo(this.EffectItemsList[index + 1].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }
            
            if (this.playEffectMusic != null)
            {
                this.playEffectMusic();
            }

        }
    }

    /// <summary>
    /// With a single item the reveal ends here by showing the one-pull button. Otherwise the item
    /// is already at full scale, so the second ScaleTo changes nothing visible and acts as a 1.7
    /// second pause before OnShakeComplete.
    /// </summary>
    public void OnMoveComplete(int index)
    {
        if (EffectItemsList.Count == 1)
        {
            this.oneBtnTra.localScale = Vector3.one;
            this.tenBtnTra.localScale = Vector3.zero;
        }
        else
        {
            iTween.ScaleTo(EffectItemsList[index].gameObject, iTween.Hash("scale", Vector3.one, "time", 1.7f, "oncomplete", "OnShakeComplete"));
            
        }

        if (this.playOneMusic != null)
        {
            this.playOneMusic();
        }
    }

    /// <summary>
    /// Skips the reveal. It stops the background, girl and item tweens so their oncomplete
    /// callbacks do not fire later, resets the stage to the state OnShowEffectComplete leaves, then
    /// lays out all items.
    /// </summary>
    public void StopItween()
    {
        this.skipTra.localScale = Vector3.zero;

        this.effectTra.gameObject.SetActive(false);
        this.girlTra.localScale = Vector3.zero;
        this.bgTra.localPosition = new Vector3(0f, -250f, 0f);

        iTween.Stop(this.bgTra.gameObject);
        iTween.Stop(this.girlTra.gameObject);

        for (int i = 0; i < EffectItemsList.Count; i++)
        {

            iTween.Stop(EffectItemsList[i].gameObject);
        }

        ShowAllItems();
    }

    /// <summary>
    /// Moves the slot group to y -150 and puts each item in its slot at full scale, swapping the
    /// pet card view for the pet show view and hiding the effect model. Zero or one item shows the
    /// one-pull button, and more items show the ten-pull button.
    /// </summary>
    public void ShowAllItems()
    {
        EffectItemPosList[0].parent.localPosition = new Vector3(0f, -150f, 0f);

        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            EffectItemsList[i].transform.parent = EffectItemPosList[i];
            EffectItemsList[i].transform.localPosition = Vector3.zero;
            EffectItemsList[i].gameObject.SetActive(true);
            EffectItemsList[i].transform.localScale = Vector3.one;
            EffectItemsList[i].petCardTra.localScale = Vector3.zero;
            EffectItemsList[i].petShowTra.localScale = Vector3.one;
            EffectItemsList[i].effect.gameObject.SetActive(false);
        }

        if (this.EffectItemsList.Count > 1)
        {
            this.oneBtnTra.localScale = Vector3.zero;
            this.tenBtnTra.localScale = Vector3.one;
        }
        else
        {
            this.oneBtnTra.localScale = Vector3.one;
            this.tenBtnTra.localScale = Vector3.zero;
        }

        if (this.receiveEffect != null)
        {
            GameObject.Destroy(this.receiveEffect);
            this.receiveEffect = null;
        }
    }

    /// <summary>
    /// Starts the reveal with item 0. The one-item and many-item branches do the same work, and in
    /// both the chain continues through OnMoveComplete. An empty list only plays the effect sound.
    /// </summary>
    public void PlayItems()
    {
        if (this.playEffectMusic != null)
        {
            this.playEffectMusic();
        }

        if (EffectItemsList.Count == 1)
        {
            if (EffectItemsList[0].effectName.Equals("fx_ui_chouka_white_normal")) {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                this.receiveEffect.transform.parent = EffectItemsList[0].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = this.bornPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[0].effect.UpCount = 0;
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate(EffectItemsList[0].effectName, false) as GameObject;
                this.receiveEffect.transform.parent = EffectItemsList[0].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = this.bornPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[0].effect.UpCount = 0;
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }

        }
        else if (this.EffectItemsList.Count > 1)
        {
            if (this.EffectItemsList[0].effectName.Equals("fx_ui_chouka_white_normal")) {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                this.receiveEffect.transform.parent = this.EffectItemsList[0].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                this.EffectItemsList[0].gameObject.transform.parent = this.bornPos.transform;
                this.EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[0].effect.UpCount = 0;
                iTween.ScaleTo(this.EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else {
                this.receiveEffect = Seed.App.game.resMgr.Instantiate(this.EffectItemsList[0].effectName, false) as GameObject;
                this.receiveEffect.transform.parent = this.EffectItemsList[0].effect.transform;
                this.receiveEffect.transform.localPosition = Vector3.zero;
                this.receiveEffect.transform.localScale = Vector3.one;

                this.EffectItemsList[0].gameObject.transform.parent = this.bornPos.transform;
                this.EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;
                EffectItemsList[0].effect.UpCount = 0;
                iTween.ScaleTo(this.EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }
        }
    }

    /// <summary>
    /// Entry point of the sequence. The background goes from y -200 to -300 over 3 seconds and then
    /// calls OnMoveGirlComplete on this object. The girl also heads to -300, but over 4 seconds and
    /// with no callback.
    /// </summary>
    public void Play()
    {
        if (this.playGirlMusic != null)
        {
            this.playGirlMusic();
        }

        this.bgTra.localPosition = new Vector3(0f, -200f, 0f);
        this.girlTra.localPosition = Vector3.zero;
        this.girlTra.localScale = Vector3.one;
        iTween.MoveTo(this.bgTra.gameObject, iTween.Hash("position", new Vector3(0f, -300f, 0f), "islocal", true, "time", 3f, "type", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveGirlComplete"));
        iTween.MoveTo(this.girlTra.gameObject, iTween.Hash("position", new Vector3(0f, -300f, 0f), "islocal", true, "time", 4f, "type", iTween.EaseType.linear));
    }

    /// <summary>
    /// The background is already at -300 here, so this move only serves as a 3.8 second timer while
    /// the effect is shown, ending in OnShowEffectComplete. effectModel.UpCount is reset each time
    /// the effect is shown again.
    /// </summary>
    public void OnMoveGirlComplete()
    {
        if (this.playBgMusic != null)
        {
            this.playBgMusic();
        }

        this.effectTra.gameObject.SetActive(true);
        this.effectModel.UpCount = 0;
        iTween.MoveTo(this.bgTra.gameObject, iTween.Hash("position", new Vector3(0f, -300f, 0f), "islocal", true, "time", 3.8f, "oncompletetarget", this.gameObject, "oncomplete", "OnShowEffectComplete"));
    }

    /// <summary>
    /// Hides the effect and the girl, parks the background at y -250 (the same state StopItween
    /// sets), and hands over to the item reveal.
    /// </summary>
    public void OnShowEffectComplete()
    {
        this.effectTra.gameObject.SetActive(false);
        this.girlTra.localScale = Vector3.zero;
        this.bgTra.localPosition = new Vector3(0f, -250f, 0f);
        this.PlayItems();
    }
    #endregion
}
