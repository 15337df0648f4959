/*
 * Builds a grid of mail item slots and pages through copies of it. Awake fills the template page
 * with slots cloned from one template item, numbering them row by row, and parks the page at
 * postPagePos. AddPages then clones that page into numbered pages held in bagPageList. A global
 * slot index splits into a page and a slot ID, and lookups are cached in bagItemDic. Page turns
 * slide pages between prePagePos, curPagePos and postPagePos with iTween, and each moving page's
 * IsDrag flag, cleared by its OnMoveComplete, makes OnDrag ignore drags until the slide ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MailItemObjsController : MonoBehaviour {

    public GameObject pageObj;				//页Obj
    public GameObject pageItem;				//页中item
    public int curPageNum;				//当前显示页id
    public GameObject arrowLeft;			//左箭头
    public GameObject arrowRight;			//右箭头
    public ClickItemEffect clickItemEffect;			//item点击效果
    public Transform curPageTag;			//当前页标志
    public Transform[] pageTags;			//页标志

    /// <summary>
    /// Global slot index of the selected item; ClickEffect places the highlight on it and ResetBag
    /// sets it back to 0.
    /// </summary>
    private int curClickItemIndex;		//当前点击itemindex

    /// <summary>
    /// Page GameObjects in order; each page's list position equals the PageID AddPages gives it,
    /// and curPageNum indexes into this list.
    /// </summary>
    private ArrayList bagPageList = new ArrayList();

    /// <summary>
    /// Maps a global slot index to its ContentItem; GetItemByIndex fills it on the first successful
    /// lookup.
    /// </summary>
    private Dictionary<int, ContentItem> bagItemDic = new Dictionary<int, ContentItem>();

    public int CurClickItemIndex
    {
        get { return curClickItemIndex; }
        set { curClickItemIndex = value; }
    }

    /// <summary>
    /// x is the number of columns and y the number of rows, so each page holds x times y slots
    /// after truncating both to int.
    /// </summary>
    public Vector2 itemSize = Vector2.zero;
    /// <summary>
    /// Local step between neighbouring slots: x per column and y per row, added to the template
    /// item's position.
    /// </summary>
    public Vector2 offsetPos = Vector2.zero;
    /// <summary>
    /// Local resting positions for pages before the current one, after it, and for the current page
    /// itself.
    /// </summary>
    public Vector3 prePagePos = Vector3.zero;
    public Vector3 postPagePos = Vector3.zero;
    public Vector3 curPagePos = Vector3.zero;

    void Awake()
    {
        // Runs in Awake so the template page holds its full grid before AddPages clones it.
        CreateTemplatePage();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //创建基础页
    private void CreateTemplatePage()
    {
        // itemX counts rows and itemY counts columns.
        int itemX = 0;
        int itemY = 0;
        int itemID = 0;

        // The template item stays where it is as slot 0, so the loops below create only the other
        // slots.
        pageItem.name = "item_0";

        //第0行
        for (itemY = 1; itemY < itemSize.x; itemY++)
        {
            // Row 0 starts at column 1 because the template item already fills column 0.
            GameObject go = GameObject.Instantiate(pageItem) as GameObject;
            go.transform.parent = pageObj.transform;
            go.transform.localPosition = new Vector3(pageItem.transform.localPosition.x + offsetPos.x * itemY, pageItem.transform.localPosition.y + offsetPos.y * itemX, 0);
            go.transform.localScale = Vector3.one;

            // Slot ID is row times columns plus column; with 4 columns, row 0 column 3 gives 3.
            itemID = itemX * (int)itemSize.x + itemY;
            go.GetComponent<ContentItem>().ItemID = itemID;
            go.GetComponent<NGUIButtonEvent>().Tag = itemID + "";

            go.name = "item_" + itemID;
        }

        //2~n行
        for (itemX = 1; itemX < itemSize.y; itemX++)
        {
            for (itemY = 0; itemY < itemSize.x; itemY++)
            {
                GameObject go = GameObject.Instantiate(pageItem) as GameObject;
                go.transform.parent = pageObj.transform;
                go.transform.localPosition = new Vector3(pageItem.transform.localPosition.x + offsetPos.x * itemY, pageItem.transform.localPosition.y + offsetPos.y * itemX, 0);
                go.transform.localScale = Vector3.one;

                // With 4 columns, row 2 column 1 gives ID 9, so IDs run from 0 to columns times
                // rows minus 1.
                itemID = itemX * (int)itemSize.x + itemY;
                go.GetComponent<ContentItem>().ItemID = itemID;
                go.GetComponent<NGUIButtonEvent>().Tag = itemID + "";

                go.name = "item_" + itemID;
            }
        }
        // AddPages copies this position, so every new page starts at postPagePos.
        pageObj.transform.localPosition = postPagePos;
    }

    //根据index获取Item
    public ContentItem GetItemByIndex(int index)
    {
        //缓存中存在
        if (bagItemDic.ContainsKey(index))
        {
            return bagItemDic[index];
        }

        // With 12 slots per page, index 27 gives page 2 and slot 3.
        int itemCount = (int)itemSize.x * (int)itemSize.y;
        int pageId = index / itemCount;
        int itemId = index - pageId * itemCount;

        MailItemPage itemPage = null;
        ContentItem item = null;
        Transform tPage = null;
        Transform tItem = null;

        // Searches for the page with the matching PageID, then for its child with the slot ID;
        // only a found item is cached.
        for (int i = 0; i < bagPageList.Count; i++)
        {
            itemPage = (bagPageList[i] as GameObject).GetComponent<MailItemPage>();
            if (null != itemPage && pageId == itemPage.PageID)
            {
                tPage = (bagPageList[i] as GameObject).transform;
                for (int j = 0; j < tPage.childCount; j++)
                {
                    tItem = tPage.GetChild(j);
                    item = tItem.GetComponent<ContentItem>();
                    if (null != item && itemId == item.ItemID)
                    {
                        bagItemDic.Add(index, item);
                        return item;
                    }
                }
            }
        }
        // Reached when no page or slot matches, for example an index past the last added page.
        return null;
    }

    //设置道具图标
    public void SetItemIcon(int objIndex, string iconName)
    {
        ContentItem item = GetItemByIndex(objIndex);
        item.icon.SetTexture(iconName);
    }

    //设置道具数量
    public void SetItemNum(int objIndex, int itemNum)
    {
        ContentItem item = GetItemByIndex(objIndex);
        item.count.text = itemNum.ToString();
    }

    //重置背包
    public void ResetBag()
    {
        (bagPageList[0] as GameObject).transform.localPosition = curPagePos;
        // Page 0 has nothing before it, so only the right arrow shows.
        arrowLeft.SetActive(false);
        arrowRight.SetActive(true);

        ContentItem item = GetItemByIndex(0);
        // Puts the highlight on slot 0, matching the reset of CurClickItemIndex below.
        clickItemEffect.SetPos(item.gameObject.transform.position);
        // Later pages snap without tweening to where MoveLeft expects the next page to start.
        for (int i = 1; i < bagPageList.Count; i++)
        {
            (bagPageList[i] as GameObject).transform.localPosition = postPagePos;
        }

        curPageNum = 0;
        CurClickItemIndex = 0;
    }

    //拖动背包
    public void OnDrag(Vector2 delta)
    {
        // With no pages yet, Count is 0 and curPageNum 0, so this returns.
        if (curPageNum >= bagPageList.Count)
        {
            return;
        }
        MailItemPage page = (bagPageList[curPageNum] as GameObject).GetComponent<MailItemPage>();
        //拖动超过5个像素
        if (!page.IsDrag && Mathf.Abs(delta.x) > 5)
        {
            // A drag turns a page only if it moves more than 5 units in x while the current page
            // is not sliding; negative x goes to the next page, positive x to the previous one.
            if (delta.x < 0)
            {
                MoveLeft();
            }
            else
            {
                MoveRight();
            }
        }
    }

    //右移
    public void MoveLeft()
    {
        // On the last page there is nothing further; with no pages the Count check below stops the
        // move instead.
        if (curPageNum == bagPageList.Count - 1)
        {
            return;
        }

        clickItemEffect.gameObject.SetActive(false);

        if (curPageNum < bagPageList.Count)
        {
            //拖动当前页面
            MailItemPage page = (bagPageList[curPageNum] as GameObject).GetComponent<MailItemPage>();
            // Both pages are flagged so OnDrag ignores drags until each page's OnMoveComplete
            // clears its flag.
            page.IsDrag = true;
            //拖动下页页面
            page = (bagPageList[curPageNum + 1] as GameObject).GetComponent<MailItemPage>();
            page.IsDrag = true;

            // The current page slides to prePagePos and the next one to the centre over 0.75
            // seconds; iTween sends OnMoveComplete to each moved page when it ends.
            iTween.MoveTo(bagPageList[curPageNum] as GameObject, iTween.Hash("position", prePagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));
            iTween.MoveTo(bagPageList[curPageNum + 1] as GameObject, iTween.Hash("position", curPagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));

            // The index changes at once, before the slides finish.
            curPageNum++;

            arrowLeft.SetActive(true);
            // With 3 pages, reaching index 2 hides the right arrow.
            if (curPageNum == bagPageList.Count - 1)
            {
                arrowRight.SetActive(false);
            }
        }
    }

    //左移
    public void MoveRight()
    {
        if (curPageNum == 0)
        {
            return;
        }

        clickItemEffect.gameObject.SetActive(false);

        if (curPageNum < bagPageList.Count)
        {
            //拖动当前页面
            MailItemPage page = (bagPageList[curPageNum] as GameObject).GetComponent<MailItemPage>();
            page.IsDrag = true;
            //拖动上页页面
            page = (bagPageList[curPageNum - 1] as GameObject).GetComponent<MailItemPage>();
            page.IsDrag = true;

            // Mirror of MoveLeft: the current page goes to postPagePos and the previous page to
            // the centre.
            iTween.MoveTo(bagPageList[curPageNum] as GameObject, iTween.Hash("position", postPagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));
            iTween.MoveTo(bagPageList[curPageNum - 1] as GameObject, iTween.Hash("position", curPagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));

            curPageNum--;

            arrowRight.SetActive(true);
            if (curPageNum == 0)
            {
                arrowLeft.SetActive(false);
            }
        }
    }

    //获取当前背包页面
    public int GetPageIndex()
    {
        return curPageNum;
    }

    //获取每页物品数
    public int GetPerpageCount()
    {
        return (int)this.itemSize.x * (int)this.itemSize.y;
    }

    //开启背包格子回调
    public void OpenBagLock(int index)
    {
    }

    //滑动到开启格子
    public void OnClickUnableLock(int index, int capacity)
    {
        // True when index is on or past the last page's first slot; with 3 pages of 12, index 24
        // or more, and the view steps back one page.
        if (index >= (bagPageList.Count - 1) * GetPerpageCount())
        {
            MoveRight();
        }
    }

    //item点击效果
    public void ClickEffect()
    {
        ContentItem item = GetItemByIndex(curClickItemIndex);
        clickItemEffect.SetPos(item.gameObject.transform.position);
    }

    //增加格子数量
    public void AddBagItems(int num)
    {
    }

    //增加背包页数
    public void AddPages(int pageCount)
    {
        // Each clone takes pageObj's parent, position and scale, and carries its slots with the
        // same IDs.
        for (int i = 0; i < pageCount; i++)
        {
            GameObject go = GameObject.Instantiate(pageObj) as GameObject;
            go.transform.parent = pageObj.transform.parent;
            go.transform.localPosition = pageObj.transform.localPosition;
            go.transform.localScale = pageObj.transform.localScale;
            bagPageList.Add(go);
            // GetItemByIndex finds pages by this ID, which matches the list index.
            go.GetComponent<MailItemPage>().PageID = bagPageList.Count - 1;

            go.name = "page_" + (bagPageList.Count - 1);
        }
        if (curPageNum < bagPageList.Count)
        {
            (bagPageList[curPageNum] as GameObject).transform.localPosition = curPagePos;
        }
    }

    //手动滑动到某页
    public void ManualMoveToPage(int pageIndex)
    {
        // pageIndex is used directly as a list index below, so it has to lie within bagPageList.
        curPageNum = pageIndex;
        clickItemEffect.gameObject.SetActive(false);

        MailItemPage page = null;
        //其他页移出
        int maxPage = pageIndex - 1;
        // Every page before the target goes to prePagePos; later pages go to postPagePos.
        for (int i = 0; i <= maxPage; i++)
        {
            page = (bagPageList[i] as GameObject).GetComponent<MailItemPage>();
            page.IsDrag = true;
            iTween.MoveTo(bagPageList[i] as GameObject, iTween.Hash("position", prePagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));
        }
        //移入目标页
        page = (bagPageList[pageIndex] as GameObject).GetComponent<MailItemPage>();
        page.IsDrag = true;
        iTween.MoveTo(bagPageList[pageIndex] as GameObject, iTween.Hash("position", curPagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));
        for (int i = pageIndex + 1; i < bagPageList.Count; i++)
        {
            page = (bagPageList[i] as GameObject).GetComponent<MailItemPage>();
            page.IsDrag = true;
            iTween.MoveTo(bagPageList[i] as GameObject, iTween.Hash("position", postPagePos, "islocal", true, "time", .75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));
        }

        // Both arrows show, then the one at an end is hidden; with a single page only the left one
        // is hidden because the first test wins.
        arrowRight.SetActive(true);
        arrowLeft.SetActive(true);
        if (curPageNum == 0)
        {
            arrowLeft.SetActive(false);
        }
        else if (curPageNum == bagPageList.Count - 1)
        {
            arrowRight.SetActive(false);
        }
    }
}
