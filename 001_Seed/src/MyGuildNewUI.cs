/*
 * Builds and refreshes the NGUI views of a guild screen: a tiled background, a ring-shaped value
 * display, a member card, and list rows for rewards, skills, shop items and rankings, plus the tab
 * toggles that switch between panels. The views read plain data objects nested in MyGuildUIInfo
 * that other code fills. Elements are shown and hidden by setting their transform scale to one or
 * zero, not by deactivating them. Lists are built by copying a template object to fixed offsets,
 * then setting a panel controller's bottom to the content height minus the clip height. Shop pages
 * slide in with iTween, and drag and page-end events go back out through guiMgr.sendEvnet.
 */
using System.Timers;
using System.Collections.Generic;
using UnityEngine;

using Seed;


/// <summary>
/// Lays out Width columns by height rows of copies of CopyItem, separated by thinWidth and
/// thinHeight gaps, with the whole grid centred on the parent's origin.
/// </summary>
public class NGUIBackground : MonoBehaviour
{
    public float thinWidth;
    public float thinHeight;
    public int Width;
    public int height;
    public GameObject CopyItem;
    public float CopyItemWidth;
    public float CopyItemHeight;
    List<GameObject> bgitems = new List<GameObject>();

    void Start()
    {
        // The template is reset before any copy is made, so every copy inherits the origin
        // placement and the top-left pivot; each copy's position is then its top-left corner.
        CopyItem.transform.localPosition = Vector3.zero;
        CopyItem.GetComponent<UISprite>().pivot = UIWidget.Pivot.TopLeft;
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < Width; j++)
            {
                GameObject go = Instantiate(CopyItem) as GameObject;
                go.transform.parent = CopyItem.transform.parent;
                go.transform.localScale = CopyItem.transform.localScale;
                // Columns step right and rows step down (negative y); with CopyItemWidth 100 and
                // thinWidth 4, column j=2 sits at x=208.
                go.transform.localPosition = new Vector3((CopyItemWidth + thinWidth) * j, -(CopyItemHeight + thinHeight) * i);
                bgitems.Add(go);
            }
        }
        foreach (GameObject item in bgitems)
        {
            // Shifts each tile left by half the grid width and up by half its height, so the grid
            // is centred; with cell width 104 and Width 4 the shift is -208 on x.
            item.transform.localPosition += new Vector3(-(CopyItemWidth + thinWidth) * Width / 2, (CopyItemHeight + thinHeight) * height / 2);
        }
        // The template is hidden only after the loop, because each copy takes its scale from the
        // template.
        CopyItem.transform.localScale = Vector3.zero;
    }
}
/// <summary>
/// Shows currentvalue, clamped to 0..1, by rotating the back pieces about z and showing or hiding
/// backleft; Start sets the initial poses.
/// </summary>
public class NGUIAnnularSlider : MonoBehaviour
{
    public Transform frontleft;
    public Transform frontright;
    public Transform backleft;
    public Transform backright;
    /// <summary>
    /// Other code writes this value; Update clamps it and applies it only when it differs from the
    /// last applied value.
    /// </summary>
    public float currentvalue;
    /// <summary>
    /// The last value applied. It starts at 0, so an initial currentvalue of 0 causes no update and
    /// the Start poses remain.
    /// </summary>
    private float slidervalue;
    private Vector3 initScale;

    void Start()
    {
        frontright.localEulerAngles = new Vector3(0, 0, 180);
        // The authored scale is saved before backleft is hidden, so it can be restored when the
        // value falls in the lower half.
        initScale = backleft.localScale;
        backleft.localScale = Vector3.zero;
        backleft.localEulerAngles = new Vector3 (0, 0, 180);
        backright.localEulerAngles = new Vector3(0, 0, -3);
    }

    void Update()
    {
        if (currentvalue > 1)
        {
            currentvalue = 1;
        }
        if (currentvalue < 0)
        {
            currentvalue = 0;
        }
        if (slidervalue != currentvalue)
        {
            slidervalue = currentvalue;
            // A full value hides backleft and puts backright at -3, the same pose Start sets.
            if (slidervalue == 1)
            {
                backleft.localScale = Vector3.zero;
                backright.localEulerAngles = new Vector3(0, 0, -3);
            }
            else
            {
                // Maps the value to degrees: 0.3 gives 109.5, which is at most 180, so backright
                // stays at 180 and backleft is shown at 109.5. 0.6 gives 219, so backright turns
                // to 219 and backleft is hidden.
                float z = slidervalue * 365;
                // Values of about 0.9918 or more (z of 362 or more) snap to -3, the same backright
                // pose a full value uses.
                if (z >= 362)
                {
                    z = -3;
                }
                if (z > 180)
                {
                    backright.localEulerAngles = new Vector3(0, 0, z);
                    backleft.localScale = Vector3.zero;
                }
                else
                {
                    backright.localEulerAngles = new Vector3(0, 0, 180);
                    backleft.localScale = initScale;
                    backleft.localEulerAngles = new Vector3(0, 0, z);
                }
            }
        }
    }
}
/// <summary>
/// Fills a guild member card. SetInfo sets the static fields and then calls ChangeStatus, which can
/// also be called alone to refresh the status text and the lock icons.
/// </summary>
public class MyGuildManagerPlayerInfo : MonoBehaviour
{
    public UISprite playerIconSpr;
    public UILabel playerNameLab;
    public UILabel playerLevelLab;
    public UILabel playerStatusLab;
    public Transform frameTra;
    public Transform removeButtonTra;
    public Transform changeStatusButtonTra;
    public NGUIButtonEvent chatButton;
    public NGUIButtonEvent friendButton;
    public Transform changeStatusUpUnlockTra;
    public Transform changeStatusUpLockTra;
    public Transform changeStatusDownUnlockTra;
    public Transform changeStatusDownLockTra;

    public void SetInfo(MyGuildUIInfo.PlayerInfo data)
    {
        playerIconSpr.spriteName = data.icon;
        playerNameLab.text = data.name;
        playerLevelLab.text = data.level;
        if (data.canRemove)
        {
            removeButtonTra.localScale = Vector3.one;
        }
        else
        {
            removeButtonTra.localScale = Vector3.zero;
        }
        if (data.canChangeStatus)
        {
            changeStatusButtonTra.localScale = Vector3.one;
        }
        else
        {
            changeStatusButtonTra.localScale = Vector3.zero;
        }
        // The player's own card disables the chat and friend buttons; every other card enables
        // them.
        if (data.isMine)
        {
            chatButton.ButtonEnable = false;
            friendButton.ButtonEnable = false;
        }
        else
        {
            chatButton.ButtonEnable = true;
            friendButton.ButtonEnable = true;
        }
        ChangeStatus(data.status, data.leftLock, data.rightLock);
    }
    /// <summary>
    /// For each direction, exactly one of the lock or unlock markers is visible: a true flag shows
    /// the lock marker.
    /// </summary>
    public void ChangeStatus(string status,bool leftLock,bool rightLock)
    {
        playerStatusLab.text = status;
        if (leftLock)
        {
            changeStatusUpLockTra.localScale = Vector3.one;
            changeStatusUpUnlockTra.localScale = Vector3.zero;
        }
        else
        {
            changeStatusUpLockTra.localScale = Vector3.zero;
            changeStatusUpUnlockTra.localScale = Vector3.one;
        }
        if (rightLock)
        {
            changeStatusDownLockTra.localScale = Vector3.one;
            changeStatusDownUnlockTra.localScale = Vector3.zero;
        }
        else
        {
            changeStatusDownLockTra.localScale = Vector3.zero;
            changeStatusDownUnlockTra.localScale = Vector3.one;
        }
    }
    public void Show(bool isShow)
    {
        if (isShow)
        {
            frameTra.localScale = Vector3.one;
        }else{
            frameTra.localScale = Vector3.zero;
        }
    }
}
/// <summary>
/// Fills one reward row and stores in the button tag what the click handler needs to identify the
/// item.
/// </summary>
public class MyGuildRewardItem : MonoBehaviour
{
    public DynamicTexture iconDy;
    public UISprite qualitySpr;
    public UILabel nameLab;
    public NGUIButtonEvent buttonEvent;

    public void SetInfo(MyGuildUIInfo.RewardInfo info)
    {
        iconDy.SetTexture(info.itemIcon);
        // The quality background is replaced only when the sprite already has a name; an empty
        // sprite name leaves it as it is.
        if (!string.IsNullOrEmpty(qualitySpr.spriteName))
        {
            qualitySpr.spriteName = info.qualityBg;
        }
        nameLab.text = info.itemName;
        // A nonzero type is prefixed to the id, so type 3 with id 1001 gives the tag "3,1001",
        // while type 0 gives just "1001".
        if (info.type != 0)
        {
            buttonEvent.Tag = info.type.ToString() + "," + info.itemId.ToString();
        }
        else
        {
            buttonEvent.Tag = info.itemId.ToString();
        }
    }
}
public class MyGuildSkill : MonoBehaviour
{
    public GameObject skillCopyItem;
    public UIPanelController skillCol;
    public UILabel tokenLab;
    /// <summary>
    /// Two columns 350 units apart, with rows 140 units further down each time.
    /// </summary>
    Vector2 spacing = new Vector2(350, -140);
    List<MyGuildSkillItem> skillList = new List<MyGuildSkillItem>();
    public void SetInfo(List <MyGuildUIInfo.Skill> list)
    {
        // Rows are instantiated only on the first call. Later calls reuse them by index, so they
        // must not pass more entries than the first call created.
        if (skillList.Count == 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = Instantiate(skillCopyItem) as GameObject;
                go.transform.parent = skillCol.trans;
                go.transform.localScale = Vector3.one;
                // Even indices go in the left column and odd in the right; i=3 lands at template
                // position + (350, -140).
                go.transform.localPosition = skillCopyItem.transform.localPosition + new Vector3(spacing.x * (i % 2), spacing.y * (i / 2), 0);
                MyGuildSkillItem skillItem = go.GetComponent<MyGuildSkillItem>();
                skillList.Add(skillItem);
            }
            // The row count is count/2 rounded up; 5 skills give 3 rows, or 420 units, and with a
            // clip height of 300 the scroll bottom becomes 120. The value is floored at zero when
            // the content fits.
            float value = 140 * (list.Count / 2 + list.Count % 2) - skillCol.GetComponent<UIPanel>().clipRange.w;
            if (value < 0) 
            {
                value = 0;
            }
            skillCol.bottom = value;
        }
        for (int i = 0; i < list.Count; i++)
        {
            skillList[i].SetInfo(list[i]);
        }
    }
    /// <summary>
    /// index must refer to a row created by the first SetInfo call.
    /// </summary>
    public void UpdateInfoByIndex(MyGuildUIInfo.Skill info, int index)
    {
        skillList[index].SetInfo(info);
    }
}
public class MyGuildSkillItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel levelLab;
    public UILabel curAttLab;
    public Transform nextAttTra;
    public UILabel nextAttLab;
    public Transform studyTra;
    public UILabel priceLab;
    public DynamicTexture iconDy;
    public UILabel warningLab;
    public Transform levelMaxTra;
    public NGUIButtonEvent skillEvent;
    public NGUIButtonEvent studyEvent;
    int skillId;

    /// <summary>
    /// Both buttons carry data.index as their tag, so a click can be matched to its skill entry.
    /// </summary>
    public void SetInfo(MyGuildUIInfo.Skill data)
    {
        nameLab.text = data.skillName;
        levelLab.text = "Lv." + data.level;
        curAttLab.text = data.curAtt;
        // An empty nextAtt hides the next-attribute row; priceLab below is updated only when study
        // is possible.
        if (string.IsNullOrEmpty(data.nextAtt))
        {
            nextAttTra.localScale = Vector3.zero;
        }
        else
        {
            nextAttTra.localScale = Vector3.one;
            nextAttLab.text = data.nextAtt;
        }
        if (data.canStudy)
        {
            studyTra.localScale = Vector3.one;
            priceLab.text = data.price.ToString();
        }
        else
        {
            studyTra.localScale = Vector3.zero;
        }
        if (data.levelMax)
        {
            levelMaxTra.localScale = Vector3.one;
        }
        else
        {
            levelMaxTra.localScale = Vector3.zero;
        }
        iconDy.SetTexture(data.iconName);
        warningLab.text = data.warning;
        skillEvent.Tag = data.index.ToString();
        studyEvent.Tag = data.index.ToString();
    }
}
public class MyGuildShop : MonoBehaviour
{
    public GameObject copyPage;
    public UILabel tokenLab;

    public Transform leftArrow;
    public Transform rightArrow;
    /// <summary>
    /// Off-screen slots 740 units to either side, used as the start and end points of page slides.
    /// </summary>
    Vector3 leftPos = new Vector3(-740, 0f, 0f);
    Vector3 rightPos = new Vector3(740, 0f, 0f);
    public Transform pageTra;
    MyGuildShopPage curPage;
    /// <summary>
    /// True while a page slide runs. It blocks CreatePage and OnDrag and is cleared in PageMoveEnd.
    /// </summary>
    public bool isDrag;
    /// <summary>
    /// postionId 0 fills the current page in place, creating it on first use. 1 brings a new page
    /// in from the left while the current page slides right, and 2 is the mirror of 1. Other ids do
    /// nothing. Ids 1 and 2 need an existing curPage.
    /// </summary>
    public void CreatePage(int postionId, List<MyGuildUIInfo.ShopItemInfo> list)
    {
        if (isDrag)
        {
            return;
        }
        if (postionId == 0)
        {
            if (curPage == null)
            {
                GameObject go = Instantiate(copyPage) as GameObject;
                go.transform.parent = pageTra;
                go.transform.localScale = UnityEngine.Vector3.one;
                go.transform.localPosition = UnityEngine.Vector3.zero;
                curPage = go.GetComponent<MyGuildShopPage>();
            }
            curPage.SetInfo(list);
        }
        else if (postionId == 1)
        {
            isDrag = true;
            GameObject go = Instantiate(copyPage) as GameObject;
            go.transform.parent = pageTra;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = leftPos;
            MyGuildShopPage page = go.GetComponent<MyGuildShopPage>();
            page.SetInfo(list);
            iTween.MoveTo(curPage.gameObject, iTween.Hash("position", rightPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // When the new page arrives, iTween calls PageMoveEnd on this object with the new
            // page, which swaps it in as current.
            iTween.MoveTo(go, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "PageMoveEnd", "onCompleteParams", go, "oncompletetarget", gameObject));
        }
        else if (postionId == 2)
        {
            isDrag = true;
            GameObject go = Instantiate(copyPage) as GameObject;
            go.transform.parent = pageTra;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = rightPos;
            MyGuildShopPage page = go.GetComponent<MyGuildShopPage>();
            page.SetInfo(list);
            iTween.MoveTo(curPage.gameObject, iTween.Hash("position", leftPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(go, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "PageMoveEnd", "onCompleteParams", go, "oncompletetarget", gameObject));
        }
    }

    public void SetArrow(bool leftArr, bool rightArr)
    {
        if (leftArr)
        {
            leftArrow.localScale = Vector3.one;
        }
        else
        {
            leftArrow.localScale = Vector3.zero;
        }
        if (rightArr)
        {
            rightArrow.localScale = Vector3.one;
        }
        else
        {
            rightArrow.localScale = Vector3.zero;
        }
    }
    public void OnDrag(Vector2 delta)
    {
        if (isDrag)
        {
            return;
        }
        // Drags of 5 units or less on x are ignored. A negative delta, a drag to the left, sends
        // the move-to-left event, and the page request comes back through CreatePage.
        if (Mathf.Abs(delta.x) > 5)
        {
            if (delta.x < 0)
            {
                Seed.App.game.guiMgr.sendEvnet("MyGuild_ShopListMoveToLeft", string.Empty);
            }
            else
            {
                Seed.App.game.guiMgr.sendEvnet("MyGuild_ShopListMoveToRight", string.Empty);
            }
        }
    }
    /// <summary>
    /// The outgoing page is destroyed and the incoming one becomes current before isDrag is
    /// cleared, so no new slide can start mid-swap.
    /// </summary>
    void PageMoveEnd(GameObject obj)
    {
        Destroy(curPage.gameObject);
        curPage = obj.GetComponent<MyGuildShopPage>();
        Seed.App.game.guiMgr.sendEvnet("MyGuild_ShopPageMoveEnd", string.Empty);
        isDrag = false;
    }
}
public class MyGuildShopPage : MonoBehaviour
{
    /// <summary>
    /// A fixed set of six slots. The list passed in must not be longer than the array.
    /// </summary>
    public MyGuildShopItem[] item = new MyGuildShopItem[6];
    public void SetInfo(List<MyGuildUIInfo.ShopItemInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            item[i].SetInfo(list[i]);
            item[i].transform.localScale = Vector3.one;
        }
        // Slots past the data are hidden: an empty list hides all of them, and six entries hide
        // none.
        for (int i = list.Count; i < item.Length; i++)
        {
            item[i].transform.localScale = Vector3.zero;
        }
    }
}
public class MyGuildShopItem : MonoBehaviour
{
    public UILabel nameLab;
    public DynamicTexture iconDy;
    public UISprite qualitySpr;
    public UILabel numbLab;
    public Transform fragmentTra;
    public Transform buyTra;
    public UILabel priceLab;
    public DynamicTexture priceIconDy;
    public Transform lockTra;
    public UILabel needLevelLab;
    public NGUIButtonEvent buyEvent;
    public NGUIButtonEvent tipEvent;

    public void SetInfo(MyGuildUIInfo.ShopItemInfo info)
    {
        nameLab.text = info.name;
        iconDy.SetTexture(info.icon);
        qualitySpr.spriteName = info.quality;
        numbLab.text = info.numb.ToString();
        if (info.isFragment)
        {
            fragmentTra.localScale = Vector3.one;
        }
        else
        {
            fragmentTra.localScale = Vector3.zero;
        }
        // An empty needLevel means the item can be bought, so the price block is shown. Otherwise
        // the lock block shows the level text and the price fields are left untouched.
        if (string.IsNullOrEmpty(info.needLevel))
        {
            buyTra.localScale = Vector3.one;
            lockTra.localScale = Vector3.zero;
            priceLab.text = info.price.ToString();
            priceIconDy.SetTexture(info.priceIcon);
        }
        else
        {
            buyTra.localScale = Vector3.zero;
            lockTra.localScale = Vector3.one;
            needLevelLab.text = info.needLevel;
        }
        // Both buttons carry the item id, so buy and tip clicks resolve to the same item.
        buyEvent.Tag = info.itemId.ToString();
        tipEvent.Tag = info.itemId.ToString();
    }

}
public class MyGuildRankItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel levelLab;
    public UILabel numbLab;
    public UILabel noticeLab;

    public UILabel value1Lab;
    public UILabel value2Lab;
    public UILabel value3Lab;
    public Transform outRankTra;
    //1,2,3,4 => 0,1,2,3
    public Transform[] bgTra = new Transform[4];
    public Transform[] indexTra = new Transform[4];
    /// <summary>
    /// Fills only the text fields used by the base ranking rows; SetOtherInfo handles the
    /// badge-style rows.
    /// </summary>
    public void SetBaseInfo(MyGuildUIInfo.RankInfo info)
    {
        nameLab.text = info.name;
        levelLab.text = info.level.ToString();
        numbLab.text = info.number;
        noticeLab.text = info.notice;
    }

    public void SetOtherInfo(MyGuildUIInfo.RankInfo info)
    {
        // All four backgrounds and index markers are hidden first, so only the chosen slot shows
        // afterwards.
        for (int i = 0; i < 4; i++)
        {
            bgTra[i].localScale = Vector3.zero;
            indexTra[i].localScale = Vector3.zero;
        }
        if (!info.outRank)
        {
            if (outRankTra != null)
            {
                outRankTra.localScale = Vector3.zero;
            }
            // Converts the 1-based rank to a slot: rank 1 goes to slot 0 and rank 7 is clamped to
            // slot 3. A ranked entry therefore needs rankIndex of at least 1.
            int id = info.rankIndex - 1;
            if (id > 3)
            {
                id = 3;
            }
            bgTra[id].localScale = Vector3.one;
            indexTra[id].localScale = Vector3.one;
            // Ranks 4 and up share slot 3, whose marker label shows the number itself, so rank 7
            // shows "7".
            if (info.rankIndex > 3)
            {
                indexTra[id].GetComponent<UILabel>().text = info.rankIndex.ToString();
            }
        }
        else
        { 
            // Unranked entries use the slot 3 background with no index marker, and show the
            // out-of-rank mark when one is assigned.
            bgTra[3].localScale = Vector3.one;
            if (outRankTra != null)
            {
                outRankTra.localScale = Vector3.one;
            }
        }
        nameLab.text = info.name;
        levelLab.text = info.level.ToString();
        // The value labels may be unassigned on some rows; null ones are skipped.
        if (value1Lab != null)
        {
            value1Lab.text = info.value1;
        }
        if (value2Lab != null)
        {
            value2Lab.text = info.value2;
        }
        if (value3Lab != null)
        {
            value3Lab.text = info.value3;
        }
    }
}
public class MyGuildRank : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently awakened instance.
    /// </summary>
    public static MyGuildRank Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public GameObject moneyCopyItem;
    public MyGuildRankItem selfMoneyRank;
    public UIPanelController moneyRankCol;

    public GameObject warCopyItem;
    public UIPanelController warRankCol;

    public GameObject baseCopyItem;
    public UIPanelController baseRankCol;
    int baseRankItemIndex;
    public GameObject pubchUpCopyItem;
    public MyGuildRankItem selfPubchUpRank;
    public UIPanelController pubchUpRankCol;

    /// <summary>
    /// SelectTag sends the chosen id to every tag, and each tag shows itself only when the id
    /// matches its own tagId.
    /// </summary>
    public MyGuildRankTag[] tag = new MyGuildRankTag[3];
    public void SelectTag(int tagId)
    {
        for (int i = 0; i < tag.Length; i++)
        {
            tag[i].IsActive(tagId);
        }
    }
    /// <summary>
    /// Adds one 60-unit row per entry below the money panel, then fills the player's own row.
    /// Existing rows are not removed here.
    /// </summary>
    public void SetMoneyRankInfo(List<MyGuildUIInfo.RankInfo> list, MyGuildUIInfo.RankInfo self)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(moneyCopyItem) as GameObject;
            go.transform.parent = moneyRankCol.trans;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = new Vector3(0, -60 * i, 0);
            MyGuildRankItem rankItem = go.GetComponent<MyGuildRankItem>();
            rankItem.SetOtherInfo(list[i]);
        }
        // The scroll extent is content height minus clip height: 10 rows with a clip height of 400
        // give 200, floored at zero.
        float value = 60 * list.Count - moneyRankCol.GetComponent<UIPanel>().clipRange.w;
        if (value < 0)
        {
            value = 0;
        }
        moneyRankCol.bottom = value;
        selfMoneyRank.SetOtherInfo(self);
    }

    public void SetPubchUpRankInfo(List<MyGuildUIInfo.RankInfo> list, MyGuildUIInfo.RankInfo self)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(pubchUpCopyItem) as GameObject;
            go.transform.parent = pubchUpRankCol.trans;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = new Vector3(0, -60 * i, 0);
            MyGuildRankItem rankItem = go.GetComponent<MyGuildRankItem>();
            rankItem.SetOtherInfo(list[i]);
        }
        float value = 60 * list.Count - pubchUpRankCol.GetComponent<UIPanel>().clipRange.w;
        if (value < 0)
        {
            value = 0;
        }
        pubchUpRankCol.bottom = value;
        selfPubchUpRank.SetOtherInfo(self);
    }

    /// <summary>
    /// Same row layout and scroll sizing as the money ranking, but with no separate row for the
    /// player.
    /// </summary>
    public void SetwarRankInfo(List<MyGuildUIInfo.RankInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(warCopyItem) as GameObject;
            go.transform.parent = warRankCol.trans;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = new Vector3(0, -60 * i, 0);
            MyGuildRankItem rankItem = go.GetComponent<MyGuildRankItem>();
            rankItem.SetOtherInfo(list[i]);
        }
        float value = 60 * list.Count - warRankCol.GetComponent<UIPanel>().clipRange.w;
        if (value < 0)
        {
            value = 0;
        }
        warRankCol.bottom = value;
    }
    /// <summary>
    /// Appends a single row. baseRankItemIndex counts the rows added so far and sets both the next
    /// row's offset (100 units each) and the scroll extent.
    /// </summary>
    public void AddBaseRankItem(MyGuildUIInfo.RankInfo info)
    {
        GameObject go = Instantiate(baseCopyItem) as GameObject;
        go.transform.parent = baseRankCol.trans;
        go.transform.localScale = UnityEngine.Vector3.one;
        go.transform.localPosition = new Vector3(0, -100 * baseRankItemIndex, 0);
        MyGuildRankItem rankItem = go.GetComponent<MyGuildRankItem>();
        rankItem.SetBaseInfo(info);
        baseRankItemIndex++;
        float value = 100 * baseRankItemIndex - baseRankCol.GetComponent<UIPanel>().clipRange.w;
        if (value < 0)
        {
            value = 0;
        }
        // A 5-unit margin is added only when scrolling is needed; 3 rows with a clip height of 250
        // give 50 + 5 = 55.
        if (value > 0)
        {
            value += 5;
        }
        baseRankCol.bottom = value;
    }
}
public class MyGuildRankTag : MonoBehaviour
{
    public Transform activeTra;
    public Transform disActiveTra;
    public int tagId;
    public Transform infoFrame;
    /// <summary>
    /// The tag whose tagId matches shows its active marker and its info frame; every other tag
    /// shows its inactive marker and hides its frame.
    /// </summary>
    public void IsActive(int id)
    {
        if (id == tagId)
        {
            activeTra.localScale = Vector3.one;
            disActiveTra.localScale = Vector3.zero;
            infoFrame.localScale = Vector3.one;
        }
        else
        {
            activeTra.localScale = Vector3.zero;
            disActiveTra.localScale = Vector3.one;
            infoFrame.localScale = Vector3.zero;
        }
    }
}
public class MyGuildShopPanelController : MonoBehaviour
{
    /// <summary>
    /// Passes the drag delta unchanged to MyGuildBuild.Instance.shopFrame.OnDrag.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        MyGuildBuild.Instance.shopFrame.OnDrag(delta);
    }
}
public class MyGuildTag : MonoBehaviour
{
    public Transform activeTra;
    public Transform disActiveTra;
    public Transform effectTra;
    public int tagId;
    public Transform infoFrame;
    public GameObject redTips;

    /// <summary>
    /// Selecting this tag also turns its effect off. Deselecting leaves the effect as it was, so
    /// SetEffect controls it in that state.
    /// </summary>
    public void IsActive(int id)
    {
        if (id == tagId)
        {
            activeTra.localScale = Vector3.one;
            disActiveTra.localScale = Vector3.zero;
            SetEffect(false);
            infoFrame.localScale = Vector3.one;
        }
        else
        {
            activeTra.localScale = Vector3.zero;
            disActiveTra.localScale = Vector3.one;
            infoFrame.localScale = Vector3.zero;

        }
    }
    public void SetEffect(bool flag)
    {
        if (flag)
        {
            effectTra.localScale = Vector3.one;
        }
        else
        {
            effectTra.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// redTips is optional; when it is unassigned the call does nothing.
    /// </summary>
    public void showRedTips(bool active) {
        if (redTips != null) {
            redTips.SetActive(active);
        }
    }

}
/// <summary>
/// Plain data holders that the views above read. String fields default to empty rather than null,
/// so assigning them to labels needs no null check.
/// </summary>
public class MyGuildUIInfo
{
    public class Hall
    {
        public string guildId = string.Empty;
        public string guildName = string.Empty;
        public string guildLevel = string.Empty;
        public string guildNumb = string.Empty;
        public string guildMoney = string.Empty;
        public string guildproperty = string.Empty;
        public string guildBossName = string.Empty;
        public string guildMaintenance = string.Empty;
        public string myContribution = string.Empty;
        public string myContributions = string.Empty;
        public string myPosition = string.Empty;
        public string myPower = string.Empty;
        public string guildManifesto = string.Empty;
        public string guildAnnouncement = string.Empty;
        public bool canEdit;
    }
    public class Skill
    {
        public string iconName = string.Empty;
        public string skillName = string.Empty;
        public int level;
        public string curAtt = string.Empty;
        public string nextAtt = string.Empty;
        public bool canStudy;
        public int price;
        public string warning = string.Empty;
        public bool levelMax;
        /// <summary>
        /// Copied into both button tags by MyGuildSkillItem, so clicks can be mapped back to this
        /// entry.
        /// </summary>
        public int index;
    }
    public class Player
    {
        public int roleId;
        public string name = string.Empty;
        public int level;
        public int careerId;
        public string career = string.Empty;
        public int fight;
        public int statusId;
        public string status = string.Empty;
        public int contribution;
        public int contributions;
        public int lastTime;
        public string lastTimeStr = string.Empty;
        public bool canEdit;
    }
    public class PlayerInfo
    {
        public string icon = string.Empty;
        public string name = string.Empty;
        public string level = string.Empty;
        public bool canRemove;
        public bool canChangeStatus;
        public string status = string.Empty;
        public bool leftLock;
        public bool rightLock;
        public bool isMine;
    }

    public class RankInfo
    {
        public int level;
        /// <summary>
        /// 1-based rank, read only when outRank is false; values above 4 are displayed as text.
        /// </summary>
        public int rankIndex;
        public bool outRank;
        public string name = string.Empty;
        public string number = string.Empty;
        public string notice = string.Empty;
        public string value1 = string.Empty;
        public string value2 = string.Empty;
        public string value3 = string.Empty;
    }

    public class RewardInfo
    {
        public int itemId;
        public string itemName = string.Empty;
        public string itemIcon = string.Empty;
        public string qualityBg = string.Empty;
        public int itemNumb;
        /// <summary>
        /// A value of 0 makes MyGuildRewardItem tag the button with itemId alone; any other value
        /// is prefixed to the id.
        /// </summary>
        public int type;
    }
    public class BuildInfo
    {
        public string name = string.Empty;
        public string icon = string.Empty;
        public string description = string.Empty;
        public int level;
        public int buildId;
        public bool canEnter;
    }
    public class ShopItemInfo
    {
        public int itemId;
        public string name = string.Empty;
        public string icon = string.Empty;
        public string quality = string.Empty;
        public int numb;
        public bool isFragment;
        public int price;
        public string priceIcon = string.Empty;
        /// <summary>
        /// Empty means the item can be bought; any text is shown as the lock requirement instead of
        /// the price.
        /// </summary>
        public string needLevel = string.Empty;
    }
    public class ActivityTag
    {
        public int index;
        public int id;
        public string name = string.Empty;
        public string icon = string.Empty;
    }
}
