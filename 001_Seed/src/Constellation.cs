/*
 * Builds and pages a star-map screen. CreateStarMap clones a page from template objects, lays out
 * its stars and the lines between consecutive stars, and refreshes the shared gift bar, strengthen
 * button and arrows. A page change starts from a drag, an arrow click or a tag click: it sets
 * moveFlag and invokes createNewStarMap with a target tag. When CreateStarMap then runs with
 * posFlag 1 or -1, iTween slides the old and new pages, and the old page is destroyed when the
 * tween completes. The static Instance lets child components forward drags and clicks here, and
 * small wrappers fill and show the popups.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constellation : MonoBehaviour {

    /// <summary>
    /// Templates cloned by Instantiate. Awake hides them by scaling them to zero, so every clone
    /// must set its own scale to one.
    /// </summary>
    public GameObject CopyPage;
    public GameObject CopyStar;
    public GameObject CopyLine;
    public GameObject CopyTag;

    /// <summary>
    /// Anchor slots. curTra is the visible slot. A page built with posFlag 1 starts at postTra, and
    /// one built with -1 starts at preTra. It then slides to curTra while the current page leaves
    /// for the opposite slot.
    /// </summary>
    public Transform curTra;
    public Transform preTra;
    public Transform postTra;

    

    public UILabel coinLab;
    public UILabel soulLab;

    /// <summary>
    /// Rebuilt for each page. lineList[i] runs from starItemList[i] to starItemList[i+1], so it has
    /// one entry fewer than starItemList.
    /// </summary>
    public List<ConstellationStarItem> starItemList;
    public List<GameObject> lineList;
    public List<ConstellationTag> tagList;

    public UISprite barSpr;
    public UILabel ogNumbLab;
    public ConstellationStrenthen strButton;

    public ConstellationGift[] gift = new ConstellationGift[3];
    public ConstellationPayBox[] payBox = new ConstellationPayBox[2];

    public Transform leftArrowTra;
    public Transform rightArrowTra;
    public Transform rightArrowLockTra;

    /// <summary>
    /// moveToLeftFlag allows going to the next tag (tagId + 1) and moveToRightFlag to the previous
    /// one. moveFlag is true while a page request or slide is pending, and it blocks drags and tag
    /// clicks.
    /// </summary>
    bool moveToRightFlag;
    bool moveToLeftFlag;
    bool moveFlag;

    /// <summary>
    /// curObj is the page on screen. newObj is the incoming page during a slide and is null
    /// otherwise.
    /// </summary>
    [HideInInspector]public GameObject curObj;
    GameObject newObj;

    /// <summary>
    /// Tag i is placed at x = -50 + (count-1-i) * -55. With 3 tags, tag 0 sits at -160, tag 1 at
    /// -105 and tag 2 at -50.
    /// </summary>
    Vector3 tagBasePos = new Vector3(-50, 0, 0);
    float tagSpacing = -55;

    /// <summary>
    /// tagId is the tag of the page built last, and swipe targets are computed from it.
    /// barMaxLength is the bar width in pixels at full progress.
    /// </summary>
    int tagId;
    float barMaxLength = 575;

    /// <summary>
    /// Assigned in Awake; the last instance to wake replaces any earlier one.
    /// </summary>
    public static Constellation Instance = null;

    /// <summary>
    /// Effect clones from ShowAllStarOpenEffect, destroyed and cleared by ShowAllStarOpenEffectEnd.
    /// </summary>
    List<GameObject> elist = new List<GameObject>();



    /// <summary>
    /// createNewStarMap is invoked with a target tag id to request a page. createStarMapEnd is
    /// invoked at the end of every CreateStarMap.
    /// </summary>
    public CreateNewStarMap createNewStarMap;
    public ConstellationActiveStar activeStarPop;
    public ConstellationStarInfo starInfoPop;
    public ConstellationStarMapInfo starMapInfoPop;
    public ConstellationOrangeGift orangeGiftPop;
    public CreateStarMapEnd createStarMapEnd;


   /// <summary>
   /// The tag last chosen through SelectTag, kept so that repeated selection is skipped.
   /// </summary>
   [HideInInspector]public ConstellationTag selectedTag;



    public GameObject starEffectObj;

    /// <summary>
    /// effectLockObj stays active for as long as the star-open effect runs. effectTra parents the
    /// effect clones, and targetTra is where they fly to.
    /// </summary>
    public GameObject effectLockObj;
    public Transform effectTra;
    public Transform targetTra;



    /// <summary>
    /// Registers the singleton and hides the four templates. Only clones explicitly scaled to one
    /// become visible, as CreateStarMap and InitTag do.
    /// </summary>
    void Awake()
    {
        Instance = this;

        CopyPage.transform.localScale = Vector3.zero;
        CopyTag.transform.localScale = Vector3.zero;
        CopyStar.transform.localScale = Vector3.zero;
        CopyLine.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// posFlag 0 makes the clone the current page at once with no slide, and clears moveFlag.
    /// posFlag 1 places it at postTra and slides left. posFlag -1 places it at preTra and slides
    /// right. Any other value leaves the clone at the template's position, and it is stored in
    /// neither curObj nor newObj.
    /// </summary>
    public void CreateStarMap(ConstellationUIInfo.ConstellationInfo info, int posFlag, bool leftFlag, bool rightFlag, bool rightLockFlag)
    {
        // tagId is updated first, so the next swipe targets neighbours of this page even while the
        // slide is still running.
        tagId = info.tagId;
        GameObject thisObj = Instantiate(CopyPage) as GameObject;
        // The clone shares the template's parent, so the anchors' local positions apply in the
        // same space.
        thisObj.transform.parent = CopyPage.transform.parent;
        thisObj.transform.localScale = Vector3.one;
        if(posFlag == 0)
        {
            thisObj.transform.localPosition = curTra.localPosition;
        }else if(posFlag == -1)
        {
            thisObj.transform.localPosition = preTra.localPosition;
        }else if(posFlag == 1)
        {
            thisObj.transform.localPosition = postTra.localPosition;
        }

        ConstellationStarMap csMap = thisObj.GetComponent<ConstellationCopyPage>().starMap;

        csMap.SetInfo(info.starMapIconName, info.starMapName);

        // The lists are cleared without destroying anything. The old page's stars and lines go
        // away with the page when OnMoveComplete destroys curObj.
        starItemList.Clear();
        int starNumb = info.starList.Count;
        for (int i = 0; i < starNumb; i++)
        {
            GameObject star = Instantiate(CopyStar) as GameObject;
            star.name = "star" + i;
            // Stars are children of csMap.starTra, so info.starList[i].pos is in that transform's
            // local space.
            star.transform.parent = csMap.starTra;
            star.transform.localScale = Vector3.one;
            star.transform.localPosition = info.starList[i].pos;

            ConstellationStarItem item = star.GetComponent<ConstellationStarItem>();
            item.SetInfo(info.starList[i].state, info.starList[i].uiId);

            starItemList.Add(item);
        }


        lineList.Clear();
        // n stars produce n-1 lines; zero or one star produces none.
        for (int i = 0; i < starNumb - 1; i++)
        {
            GameObject line = Instantiate(CopyLine) as GameObject;
            line.transform.parent = csMap.starTra;

            // A line shows only if its end star (i+1) is already active. UpdateStarAndLine reveals
            // it once that star is activated.
            if(info.starList[i+1].state == ConstellationUIInfo.StarItemInfo.State.active)
            {
                line.transform.localScale = Vector3.one;
            }else{
                line.transform.localScale = Vector3.zero;
            }
            // The line is anchored at star i, then stretched and rotated toward star i+1.
            line.transform.localPosition = starItemList[i].gameObject.transform.localPosition;


            // Length comes from the local deltas. Star i at (0,0) and star i+1 at (30,40) give dx
            // 30, dy 40 and a width of 50, truncated to int.
            float startPointX = starItemList[i + 1].transform.localPosition.x - starItemList[i].transform.localPosition.x;
            float startPointY = starItemList[i + 1].transform.localPosition.y - starItemList[i].transform.localPosition.y;
            float lineLength = Mathf.Sqrt(startPointX * startPointX + startPointY * startPointY);

            line.GetComponent<UISprite>().width = (int)lineLength;


            // Vector3.Angle is unsigned (0–180), so the sign of dy picks the direction. For dx 30,
            // dy 40 the rotation is about +53.13 degrees; for dy -40 it is about -53.13.
            // Mathf.Sign(0) is 1, so a line straight to the left turns 180 degrees.
            Vector3 norV = (starItemList[i + 1].transform.position - starItemList[i].transform.position);
            float angle = Vector3.Angle(norV,starItemList[i].transform.right) * Mathf.Sign(startPointY);

            line.transform.Rotate(new Vector3(0,0,angle));
            
            lineList.Add(line);
        }


        // These widgets belong to this component, not the page, so they switch to the new page's
        // values before the slide starts.
        SetGiftInfo(info.oaNumb, info.gift);
        SetStrenthenButtonState(info.strButtonFlag);
        SetArrowAndMoveState(leftFlag, rightFlag, rightLockFlag);

        // posFlag 1 brings the next tag in from the right, so the current page leaves to the left.
        if (posFlag == 1)
        {
            newObj = thisObj;
            MoveToLeft();
        }
        else if(posFlag == -1)
        {
            newObj = thisObj;
            MoveToRight();
        }
        else if (posFlag == 0)
        {
            // The reference is overwritten directly; no slide runs and OnMoveComplete is not
            // called.
            curObj = thisObj;
            moveFlag = false;
        }

        createStarMapEnd();
    }


    /// <summary>
    /// Each arrow is shown exactly as its flag says. Going to the next tag needs rightFlag without
    /// rightLockFlag, while going back needs only leftFlag. For example, rightFlag and
    /// rightLockFlag both true show the right arrow and its lock, but moveToLeftFlag ends up false.
    /// </summary>
    public void SetArrowAndMoveState(bool leftFlag, bool rightFlag, bool rightLockFlag)
    {
        if (leftFlag)
        {
            leftArrowTra.localScale = Vector3.one;
        }
        else
        {
            leftArrowTra.localScale = Vector3.zero;
        }

        if (rightFlag)
        {
            rightArrowTra.localScale = Vector3.one;
        }
        else
        {
            rightArrowTra.localScale = Vector3.zero;
        }

        if (rightLockFlag)
        {
            rightArrowLockTra.localScale = Vector3.one;
        }
        else
        {
            rightArrowLockTra.localScale = Vector3.zero;
        }

        // The right arrow leads to the next page, which the screen reaches by moving pages left,
        // so the flag names cross.
        moveToLeftFlag = rightFlag;
        moveToRightFlag = leftFlag;

        if (moveToLeftFlag)
        {
            moveToLeftFlag = !rightLockFlag;
        }
    }

    public void SetGiftInfo(int numb, ConstellationUIInfo.GiftInfo[] infos)
    {
        // The float cast matters, because integer numb/18 would be 0 for every numb below 18. numb
        // 9 gives 575 * 0.5 = 287.5, so the width is 287. A numb above 18 gives a width beyond
        // barMaxLength.
        float length = barMaxLength * ((float)numb / 18);
        ogNumbLab.text = numb.ToString();
        barSpr.width = (int)length;

        // infos must hold at least gift.Length (3) entries.
        for (int i = 0; i < gift.Length; i++)
        {
            gift[i].SetState(infos[i].state);
        }
    }

    private void SetStrenthenButtonState(bool isActive)
    {
        strButton.SetInfo(isActive);
    }

    public void UpdateRes(int coinNumb, int soulNumb)
    {
        // Both labels go through GetResNumbString, which is plain ToString.
        coinLab.text = GetResNumbString(coinNumb);
        soulLab.text = GetResNumbString(soulNumb);
    }

    private string GetResNumbString(int numb)
    {
        return numb.ToString();
    }





    /// <summary>
    /// Appends to tagList without clearing it. Each tag's list index is the index that SelectTag
    /// later uses, independent of list[i].id.
    /// </summary>
    public void InitTag(List<ConstellationUIInfo.TagInfo> list)
    {
        int listCount = list.Count;
        for (int i = 0; i < listCount; i++)
        {
            GameObject tag = Instantiate(CopyTag) as GameObject;

            tag.transform.parent = CopyTag.transform.parent;
            tag.transform.localScale = Vector3.one;
            tag.transform.localPosition = tagBasePos + new Vector3((listCount - 1 - i) * tagSpacing, 0, 0);
            tag.name = "tag" + i;
            ConstellationTag ctTag = tag.GetComponent<ConstellationTag>();
            
            ctTag.SetInfo(list[i].iconName, list[i].isLock, list[i].id);
            tagList.Add(ctTag);
        }
    }

    /// <summary>
    /// Selecting the current tag again returns early. Otherwise every tag is passed the chosen one
    /// through BeSelect. tagId must be a valid index into tagList.
    /// </summary>
    public void SelectTag(int tagId)
    {
        if (selectedTag == tagList[tagId])
        {
            return;
        }

        selectedTag = tagList[tagId];
        for (int i = 0; i < tagList.Count; i++)
        {
            tagList[i].BeSelect(tagList[tagId]);
        }

    }




    /// <summary>
    /// Ignored while moveFlag is set. A horizontal delta above 5 in magnitude triggers paging: a
    /// leftward drag (negative x) asks for the next tag and a rightward one for the previous tag.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        if (moveFlag)
        {
            return;
        }

        if (Mathf.Abs(delta.x) > 5)
        {
            if (delta.x < 0)
            {
                MoveToLeftInit();
            }
            else
            {
                MoveToRightInit();
            }
        }
    }

    /// <summary>
    /// moveFlag is set before the request, so later drag events from the same gesture are ignored.
    /// When moving is not allowed, nothing is set.
    /// </summary>
    public void MoveToLeftInit()
    {
        if (!moveToLeftFlag)
        {
            return;
        }
        moveFlag = true;
        createNewStarMap(tagId + 1);
    }

    void MoveToLeft()
    {
        // Both tweens last 0.75 s with the same easing, so they finish together. Only the outgoing
        // page carries the completion message, which is sent by name to this object.
        iTween.MoveTo(curObj, iTween.Hash("position", preTra.localPosition, "islocal",true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveCompleteLeft", "oncompletetarget", gameObject));
        iTween.MoveTo(newObj, iTween.Hash("position", curTra.localPosition, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo));
    }

    void OnMoveCompleteLeft()
    {
        OnMoveComplete();
    }

    public void MoveToRightInit()
    {
        if (!moveToRightFlag)
        {
            return ;
        }
        moveFlag = true;
        createNewStarMap(tagId - 1);
    }

    /// <summary>
    /// Gated only by moveFlag, not by the arrow flags, so a tag click can jump to any tag id.
    /// </summary>
    public void MoveByClickTag(int clickTagId)
    {
        if (moveFlag)
        {
            return;
        }
        moveFlag = true;
        createNewStarMap(clickTagId);
    }

    /// <summary>
    /// Clears moveFlag without building a page, so drags and tag clicks work again.
    /// </summary>
    public void CantMoveByClickTag()
    {
        moveFlag = false;
    }

    void MoveToRight()
    {
        iTween.MoveTo(curObj, iTween.Hash("position", postTra.localPosition, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveCompleteRight", "oncompletetarget", gameObject));
        iTween.MoveTo(newObj, iTween.Hash("position", curTra.localPosition, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo));
    }
    void OnMoveCompleteRight()
    {
        OnMoveComplete();
    }
    /// <summary>
    /// Destroys the old page together with its stars and lines, promotes newObj and unblocks input.
    /// </summary>
    void OnMoveComplete()
    {
        Destroy(curObj);
        curObj = newObj;
        newObj = null;
     
       
        moveFlag = false;
    }


    public void UpdateStarAndLine(int posId)
    {
        activeStarPop.SetEnable(false);

        starItemList[posId].SetState(ConstellationUIInfo.StarItemInfo.State.active);

        if (posId > 0 && starItemList.Count > 1)
        {
            lineList[posId - 1].transform.localScale = Vector3.one;
        }

        if (posId < starItemList.Count - 1)
        {
            starItemList[posId + 1].SetState(ConstellationUIInfo.StarItemInfo.State.canActive);
        }
    }

    /// <summary>
    /// The open methods fill a popup, then show it by scaling it to one.
    /// </summary>
    public void OpenActiveStarPop(ConstellationUIInfo.NeedItemInfo[] item, bool canActive, string text)
    {
        activeStarPop.SetInfo(item, canActive, text);

        activeStarPop.SetEnable(true);
        
    }

    public void OpenStarInfoPop(ConstellationUIInfo.StarAtt[] info)
    {
        starInfoPop.SetInfo(info);
        starInfoPop.SetEnable(true);
    }

    /// <summary>
    /// Refreshes the star info popup without changing whether it is shown.
    /// </summary>
    public void UpdateStarInfoPop(ConstellationUIInfo.StarAtt[] info)
    {
        starInfoPop.SetInfo(info);
    }

    /// <summary>
    /// Both pay boxes receive identical values.
    /// </summary>
    public void UpdatePayBox(int freeNumb, int soulNumb, int coinNumb, bool vipLock, string privileged, bool isSoul)
    {
        for (int i = 0; i < payBox.Length; i++)
        {
            payBox[i].SetInfo(freeNumb, soulNumb, coinNumb, vipLock, privileged, isSoul);
        }
    }

    public void SelectPayState(bool isSoul)
    {
        for (int i = 0; i < payBox.Length; i++)
        {
            payBox[i].SelectPayTag(isSoul);
        }
    }

    public void OpenOrangeGiftPop(string[] gift, int numb, bool canGet)
    {
        orangeGiftPop.SetInfo(gift, numb, canGet);
        orangeGiftPop.SetEnable(true);
    }

    public void OpenStrenthenPop(List<ConstellationUIInfo.StarMapTag> list, int tagId, ConstellationUIInfo.StarMapAtt info)
    {
        starMapInfoPop.SetTagInfo(list);
        starMapInfoPop.SelectTag(tagId, info);
        starMapInfoPop.SetEnable(true);
    }


    /// <summary>
    /// Spawns one effect per star and flies them all to targetTra over 1 s. effectLockObj stays
    /// active until cleanup.
    /// </summary>
    public void ShowAllStarOpenEffect()
    {
        effectLockObj.SetActive(true);
        for (int i = 0; i < starItemList.Count; i++)
        {
            GameObject effectObj = Instantiate(starEffectObj) as GameObject;
            // World position is set before parenting so the effect starts on the star. It is then
            // moved -1 in local z under effectTra.
            effectObj.transform.position = starItemList[i].gameObject.transform.position;
            effectObj.transform.parent = effectTra;
            effectObj.transform.localPosition += new Vector3(0f,0f,-1f);
            effectObj.transform.localScale = Vector3.one;
            effectObj.SetActive(true);
            elist.Add(effectObj);
        }

        for (int i = 0; i < elist.Count; i++)
        {
            iTween.MoveTo(elist[i],iTween.Hash("position",targetTra.localPosition,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInQuint));
        }

        // Tweening effectTra to its own position works as a 1-second timer matching the effects'
        // flight; its completion triggers the cleanup.
        iTween.MoveTo(effectTra.gameObject, iTween.Hash("position", effectTra.localPosition, "islocal", true, "time", 1.0f, "easetype",iTween.EaseType.easeInQuint, "oncomplete", "ShowAllStarOpenEffectEnd", "oncompletetarget", gameObject));

    }

    /// <summary>
    /// Destroys every spawned effect, empties the list and hides the lock object.
    /// </summary>
    void ShowAllStarOpenEffectEnd()
    {
        for (int i = 0; i < elist.Count; i++)
        {
            Destroy(elist[i]);
        }
        elist.Clear();
        effectLockObj.SetActive(false);
    }
}
