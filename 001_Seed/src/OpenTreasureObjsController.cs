/*
 * Builds and pages a grid of treasure items. Awake fills the template page with itemSize.x by
 * itemSize.y clones of pageItem, numbers each clone by its slot on the page, and then hides the
 * template. AddPages clones that template into OpenTreasurePageList, sets each PageID to its list
 * position, and returns the view to page 0. Swipes go through OnDrag to MoveLeft or MoveRight.
 * These slide the current page and one neighbour with iTween and flag both OpenTreasurePage
 * components as dragging until the tween callbacks clear the flag. GetItemByIndex turns a flat
 * index into a page and a slot and caches each item it finds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenTreasureObjsController :  MonoBehaviour {

	/// <summary>
	/// Page GameObjects in PageID order. Because AddPages sets each PageID from Count right after
	/// adding the page, a page's PageID is the same as its index here.
	/// </summary>
	ArrayList OpenTreasurePageList = new ArrayList();

    /// <summary>
    /// Cache from flat item index to item. GetItemByIndex fills it lazily and OnDestroy clears it.
    /// </summary>
    Dictionary<int, OpenTreasureItem> OpenTreasureItemDic = new Dictionary<int, OpenTreasureItem>();

	public GameObject	pageObj;
	public GameObject	pageItem;

    /// <summary>
    /// Columns in x and rows in y for every page. The float values are cast to int wherever items
    /// are counted.
    /// </summary>
    public Vector2      itemSize = Vector2.zero;
    /// <summary>
    /// Spacing added to pageItem's local position for each column (x) and each row (y).
    /// </summary>
    public Vector2      offsetPos = Vector2.zero;
    /// <summary>
    /// Resting place of a page that slides out while moving to the next page.
    /// </summary>
    public Vector3      prePagePos = Vector3.zero;
    /// <summary>
    /// Resting place for pages that are waiting or that slide out while moving to the previous
    /// page. New pages start here too.
    /// </summary>
    public Vector3      postPagePos = Vector3.zero;
    /// <summary>
    /// The visible slot that the page being shown slides into.
    /// </summary>
    public Vector3      curPagePos = Vector3.zero;

	public int			curPageNum = 0;

	public UILabel		curPageNumLab;

    public GameObject   rightEffect;
    public GameObject   leftEffect;


	/// <summary>
	/// Assigned in Awake, so the most recently awakened controller is the one reached through
	/// Instance.
	/// </summary>
	public static OpenTreasureObjsController Instance = null;
	void Awake()
	{
		Instance = this;

        CreateTemplatePage();
	}

    void CreateTemplatePage()
    {
        // 创建模版页
        int row_index = 0;
        int col_index = 0;
        int itemIndex = 0;
        // Creates one clone per slot, in row-major order. For example, itemSize (3,2) gives 6
        // items, and the item at row 1, column 2 gets index 1*3+2 = 5.
        for(row_index = 0; row_index < itemSize.y; row_index++)
        {
            for (col_index = 0; col_index < itemSize.x; col_index++)
            {
                GameObject newItem = Instantiate(pageItem) as GameObject;
                // The clones are children of the template, so every page cloned in AddPages
                // carries the whole grid.
                newItem.transform.parent = pageObj.transform;
                newItem.transform.localPosition = new Vector3(pageItem.transform.localPosition.x + offsetPos.x * col_index, 
                                                              pageItem.transform.localPosition.y + offsetPos.y * row_index, 0f);
                newItem.transform.localScale = Vector3.one;

                // Slot index within one page. GetItemByIndex matches against this same number.
                itemIndex = row_index * (int)(itemSize.x) + col_index;
                newItem.GetComponent<OpenTreasureItem>().ItemID = itemIndex;
                // The button tag carries the same slot index as a string.
                newItem.GetComponent<NGUIButtonEvent>().Tag = itemIndex.ToString();

                newItem.name = "item_" + itemIndex;
            }
        }

        // The template sits at postPagePos, so pages cloned from it start there.
        pageObj.transform.localPosition = postPagePos;

        // Moves pageItem out of the template, so it is not copied along with the grid when pages
        // are cloned.
        pageItem.transform.parent = pageObj.transform.parent;
        pageItem.SetActive(false);
        pageObj.SetActive(false);
    }

    /// <summary>
    /// 通过index返回item
    /// 这里，根据index 计算出位于第几页，第几个item
    /// </summary>
    /// <param name="index">Index.</param>
    public OpenTreasureItem GetItemByIndex(int index)
    {
        // Returns at once when this index was found on an earlier call.
        if (OpenTreasureItemDic.ContainsKey(index))
        {
            return OpenTreasureItemDic[index];
        }

        // If itemSize has a zero column or row count, this is 0 and the division below throws
        // DivideByZeroException.
        int perPageItemCount = (int)itemSize.x * (int)itemSize.y;

        // With 6 items per page, index 14 gives pageID 2, and the next line gives itemID 14 - 12 =
        // 2.
        int pageID = index / perPageItemCount;

        int itemID = index - pageID * perPageItemCount;

        OpenTreasurePage pageItem = null;

        OpenTreasureItem openTreasureItem = null;

        Transform pageTran = null;
        Transform itemTrans = null;
        // 遍历页面，找到对应页面
        for (int pageIndex = 0; pageIndex < OpenTreasurePageList.Count; ++pageIndex)
        {
            pageItem = ((GameObject)OpenTreasurePageList[pageIndex]).GetComponent<OpenTreasurePage>();
            if (null != pageItem && pageID == pageItem.PageID)
            {
                pageTran = ((GameObject)OpenTreasurePageList[pageIndex]).transform;

                for (int i = 0; i < pageTran.childCount; ++i)
                {
                    itemTrans = pageTran.GetChild(i);
                    openTreasureItem = itemTrans.GetComponent<OpenTreasureItem>();
                    if (null != openTreasureItem && itemID == openTreasureItem.ItemID)
                    {
                        // Only successful lookups are cached. An index with no match scans the
                        // pages again on every call.
                        OpenTreasureItemDic.Add(index, openTreasureItem);
                        return openTreasureItem;
                    }
                }
            }
        }

        // Reached when no page or slot matches, for example an index beyond the pages added so
        // far.
        return null;
    }

    /// <summary>
    /// 当从宝箱选择界面进入，需要重置，显示第一个界面
    /// </summary>
    public void ResetOpenTreasure()
    {
        ((GameObject)OpenTreasurePageList[0]).SetActive(true);
        // 先执行activie 操作
        ((GameObject)OpenTreasurePageList[0]).transform.localPosition = curPagePos;

        // Every page except the first goes back to postPagePos and is hidden. Page 0 must exist,
        // so at least one page has to be added first.
        for (int index = 1; index < OpenTreasurePageList.Count; ++index )
        {
            ((GameObject)OpenTreasurePageList[index]).transform.localPosition = postPagePos;
            ((GameObject)OpenTreasurePageList[index]).SetActive(false);
        }

        // Resets the counter and refreshes the label and arrow hints for the first page.
        curPageNum = 0;
        SetPageNumLab();
    }

    /// <summary>
    /// 滑动操作
    /// </summary>
    /// <param name="delta"></param>
    public void OnDrag(Vector2 delta)
    {
        // While the current page's slide is still running, its IsDrag flag blocks any new swipe.
        // Horizontal movements of 5 or less are ignored.
        OpenTreasurePage _openTreasurePage = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();
        if (!_openTreasurePage.IsDrag && Mathf.Abs(delta.x) > 5)
        {
            // A leftward drag (negative x) moves on to the next page, and a rightward drag goes
            // back.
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

    /// <summary>
    /// 向左滑动
    /// </summary>
    public void MoveLeft()
    {
        // On the last page, does nothing.
        if (curPageNum == OpenTreasurePageList.Count - 1)
        {
            return;
        }

        OpenTreasurePage _openTreasurePage = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();
        // Both pages are flagged. Each one's flag is cleared by the oncomplete message that iTween
        // sends to that page's own GameObject.
        _openTreasurePage.IsDrag = true;

        ((GameObject)OpenTreasurePageList[curPageNum + 1]).SetActive(true);
        _openTreasurePage = ((GameObject)OpenTreasurePageList[curPageNum + 1]).GetComponent<OpenTreasurePage>();
        _openTreasurePage.IsDrag = true;

        // Over 0.75 s, the current page slides to prePagePos and hides itself when done, while the
        // next page slides into curPagePos.
        iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum]), iTween.Hash("position", prePagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveCompleteHide"));
        iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum + 1]), iTween.Hash("position", curPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));

        // The page number changes at once, before the tween ends. The new page's IsDrag flag still
        // blocks OnDrag until it arrives.
        curPageNum += 1;
        SetPageNumLab();
    }

    /// <summary>
    /// 向右滑动
    /// </summary>
    public void MoveRight()
    {

        // On the first page, does nothing.
        if (curPageNum == 0)
        {
            return;
        }


        OpenTreasurePage _openTreasurePage = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();

        _openTreasurePage.IsDrag = true;

        ((GameObject)OpenTreasurePageList[curPageNum - 1]).SetActive(true);
        _openTreasurePage = ((GameObject)OpenTreasurePageList[curPageNum - 1]).GetComponent<OpenTreasurePage>();
        _openTreasurePage.IsDrag = true;

        // The mirror of MoveLeft: the current page slides out to postPagePos and the previous page
        // slides into view.
        iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum]), iTween.Hash("position", postPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveCompleteHide"));
        iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum - 1]), iTween.Hash("position", curPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnMoveComplete"));

        curPageNum -= 1;
        SetPageNumLab();
    }

    /// <summary>
    /// Appends pageCount clones of the template. Each starts hidden at the template's position.
    /// </summary>
    public void AddPages(int pageCount)
    {
        for (int index = 0; index < pageCount; ++index)
        {
            GameObject newPage = Instantiate(pageObj) as GameObject;
            // Each clone becomes a sibling of the template under the same parent.
            newPage.transform.parent = pageObj.transform.parent.transform;
            newPage.transform.localPosition = pageObj.transform.localPosition;
            newPage.transform.localScale = pageObj.transform.localScale;
            OpenTreasurePageList.Add(newPage);
            // PageID equals the new page's list index, so the first page added gets 0.
            newPage.GetComponent<OpenTreasurePage>().PageID = OpenTreasurePageList.Count - 1;
            
            newPage.name = "page_" + (OpenTreasurePageList.Count - 1).ToString();

            newPage.SetActive(false);
        }

        // Every call returns the view to page 0, including calls that add pages to a list that
        // already has some.
        ResetOpenTreasure();
    }

    // 滑动页码显示
    public void SetPageNumLab()
    {
        // Shows the page in 1-based form, so curPageNum 1 with 3 pages reads "2/3".
        curPageNumLab.text = (curPageNum + 1).ToString() + "/" + OpenTreasurePageList.Count.ToString();

        // On the last page, the right hint is hidden. The left hint shows only if there is a page
        // before this one.
        if (curPageNum + 1 == OpenTreasurePageList.Count)
        {
            rightEffect.SetActive(false);
            if (OpenTreasurePageList.Count > 1)
            {
                leftEffect.SetActive(true);
            }
            else
            {
                leftEffect.SetActive(false);
            }
            
        }
        else if (curPageNum == 0)
        {
            // On the first page of several, only the right hint is shown.
            leftEffect.SetActive(false);
            if (OpenTreasurePageList.Count > 1)
            {
                rightEffect.SetActive(true);
            }
        }
        else
        {
            // On a middle page, both hints are shown.
            leftEffect.SetActive(true);
            rightEffect.SetActive(true);
        }
    }

    /// <summary>
    /// The same per-page product that GetItemByIndex uses to split a flat index.
    /// </summary>
    public int GetPerpageCount()
    {
        return (int)itemSize.x * (int)itemSize.y;
    }

    void Update ()
    {
	}

    void Start()
    { }

    /// <summary>
    /// Empties both collections. The page GameObjects themselves are not destroyed here.
    /// </summary>
    void OnDestroy()
    {
        OpenTreasureItemDic.Clear();
        OpenTreasurePageList.Clear();
    }
}
