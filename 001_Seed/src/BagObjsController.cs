/*
 * Runs a paged bag grid that reuses a ring of three page objects, each cloned from one template
 * page of itemSize.x by itemSize.y items. curPageNum is the logical page out of pageCount, while
 * curPageIndex is the ring slot on screen. MoveLeft and MoveRight slide the current and incoming
 * slots with iTween and change the logical number, then call fillPageDelegate so the incoming slot
 * can be refilled. BagPage's tween callbacks clear the drag flags and call ClickEffect to restore
 * the highlight.
 */
using UnityEngine;
using System.Collections;

public class BagObjsController : MonoBehaviour 
{
	public delegate void FillPageDelegate(int pageIndex, int pageItemNum);
	public FillPageDelegate fillPageDelegate;

	public GameObject pageObj;
	public GameObject pageItem;
	public int curPageNum = 0;			//翻到了第几页
	public UILabel curPageNumLab;
	public int curPageIndex = 0;		//当前已连接页里第几页
	public int pageCount = 0;			//一共有几页
	public GameObject clickItemEffect = null;
	public GameObject leftarrow = null;
	public GameObject rightarrow = null;
	
	private ArrayList bagPageList = new ArrayList();
	
	public Vector2 itemSize = Vector2.zero;
	public Vector2 offsetPos = Vector2.zero;
	
	public Vector3 prePagePos = Vector3.zero;
	public Vector3 postPagePos = Vector3.zero;
	public Vector3 curPagePos = Vector3.zero;
	
	//别人用的时候判断
	private int curClickItemIndex = 0;
	public int CurClickItemIndex
	{
		set{ this.curClickItemIndex = value; }
		get{ return curClickItemIndex; }
	}
	//别人用的时候判断
	private int curClickItemPageNum = 0;
	public int CurClickItemPageNum
	{
		set{ this.curClickItemPageNum = value; }
		get{ return this.curClickItemPageNum; }
	}
	
	void Awake()
	{
		CreateTemplatePage();
		AddPages(3);
	}
	
	// Use this for initialization
	void Start () 
	{					
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
		
	private void CreateTemplatePage()
	{
		int row = 0;
		int col = 0;
		int itemIdx = 0;
		for(row = 0; row < itemSize.y; row++)
		{
			for(col = 0; col < itemSize.x; col++)
			{
				GameObject item = GameObject.Instantiate(pageItem) as GameObject;
				item.transform.parent = pageObj.transform;
				item.transform.localPosition = new Vector3(pageItem.transform.localPosition.x + offsetPos.x * col,
														   pageItem.transform.localPosition.y + offsetPos.y * row,
														   0);
				item.transform.localScale = Vector3.one;
				
				// Items are numbered row by row: with itemSize (4,3), row 1 col 2 gives 1*4+2 = 6,
				// which is also the item ID, the button tag and the name suffix.
				itemIdx = row*(int)itemSize.x + col;
				
				item.GetComponent<BagItem>().ItemID = itemIdx;
				item.GetComponent<BagItem>().ClearInfo();
				item.GetComponent<NGUIButtonEvent>().Tag = ""+ itemIdx;
				item.name = "item_" + itemIdx;
			}
		}
		pageObj.transform.localPosition = postPagePos;
		// Moving the template item out of the page leaves the grid items as the page's children in
		// creation order, so cloned pages keep that order. GetCurPageItemByIndex relies on this
		// when it calls GetChild with an item index.
		pageItem.transform.parent = pageObj.transform.parent;
		pageItem.SetActive(false);
		pageObj.SetActive(false);

	}
	
	//翻页后背包物品需要重新填充，否则会出错
	public void ResetBag()
	{
		((GameObject)bagPageList[0]).SetActive(true);
		((GameObject)bagPageList[0]).transform.localPosition = curPagePos;
		for (int i = 1; i < bagPageList.Count; i++) 
		{
			((GameObject)bagPageList[i]).transform.localPosition = postPagePos;
			((GameObject)bagPageList[i]).SetActive(false);
		}
		//reset page index
		curPageIndex = 0;
		curPageNum = 0;
		// Zeroing the clicked page and index means ClickEffect below places the highlight on item
		// 0 of slot 0.
		curClickItemPageNum = 0;
		CurClickItemIndex = 0;
		ClickEffect();
		SetPageNumLab();
	}
	
	public void ShowAllPage()
	{
		for (int i = 0; i < bagPageList.Count; i++) 
		{
			((GameObject)bagPageList[i]).SetActive( true );
		}
	}
	
	//获取某个页上的某个item
	public BagItem GetCurPageItemByIndex(int _curPageIndex, int _curItemIndex)
	{
		BagPage page = ((GameObject)bagPageList[_curPageIndex]).GetComponent<BagPage>();
		BagItem item = ((Transform)page.transform.GetChild( _curItemIndex )).GetComponent<BagItem>();
		return item;
	}
	
	public void OnDrag(Vector2 delta) 
	{
		BagPage bagPage = ((GameObject)bagPageList[curPageIndex]).GetComponent<BagPage>();
		// The 5-unit threshold ignores small jitter. IsDrag stays true while a page tween runs, so
		// drags during a slide are dropped. A leftward drag (negative x) goes to the next page.
		if(!bagPage.IsDrag && Mathf.Abs(delta.x) > 5)
		{
			if(delta.x < 0)
			{
				MoveLeft();
			}else{
				MoveRight();
			}
		}
    }
	
	public void MoveLeft()
	{
		if(curPageNum == pageCount-1)
			return;
		
		clickItemEffect.gameObject.SetActive( false );
		
		// With three slots, the slot before the current one is also the slot after the incoming
		// one. For example, current 2 gives incoming 0 and preIndex 1, and slot 1 is parked at
		// postPagePos ready for the next forward move.
		int _curPageIndex = curPageIndex + 1;
		if(_curPageIndex == bagPageList.Count)
			_curPageIndex = 0;
		int preIndex = curPageIndex-1;
		if(preIndex<0)
			preIndex = bagPageList.Count-1;
		((GameObject)bagPageList[preIndex]).transform.localPosition = postPagePos;
		
		BagPage page = ((GameObject)bagPageList[curPageIndex]).GetComponent<BagPage>();
		page.IsDrag = true;
		((GameObject)bagPageList[_curPageIndex]).SetActive(true);
		page = ((GameObject)bagPageList[_curPageIndex]).GetComponent<BagPage>();
		page.IsDrag = true;
		iTween.MoveTo(((GameObject)bagPageList[curPageIndex]), iTween.Hash("position", prePagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnMoveCompleteHide"));
		iTween.MoveTo(((GameObject)bagPageList[_curPageIndex]), iTween.Hash("position", curPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnMoveComplete"));
		curPageIndex = _curPageIndex;
		// The counters change before the delegate runs, so it receives the new ring slot and the
		// new logical page number.
		curPageNum++;
		
		//填充
		if(fillPageDelegate != null)
			fillPageDelegate(curPageIndex, curPageNum);
		
		SetPageNumLab();
	}
	
	public void MoveRight()
	{
		if(curPageNum == 0)
			return;

		clickItemEffect.gameObject.SetActive( false );
		// This mirrors MoveLeft: preIndex becomes the incoming page. The slot after the current
		// one, which with three slots is the one before preIndex, is parked at prePagePos.
		int _curPageIndex = curPageIndex+1;
		if(_curPageIndex == bagPageList.Count)
			_curPageIndex = 0;
		int preIndex = curPageIndex-1;
		if(preIndex<0)
			preIndex = bagPageList.Count-1;
		((GameObject)bagPageList[_curPageIndex]).transform.localPosition = prePagePos;
		
		BagPage page = ((GameObject)bagPageList[curPageIndex]).GetComponent<BagPage>();
		page.IsDrag = true;
		((GameObject)bagPageList[preIndex]).SetActive(true);
		page = ((GameObject)bagPageList[preIndex]).GetComponent<BagPage>();
		page.IsDrag = true;
		iTween.MoveTo(((GameObject)bagPageList[curPageIndex]), iTween.Hash("position", postPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnMoveCompleteHide"));
		iTween.MoveTo(((GameObject)bagPageList[preIndex]), iTween.Hash("position", curPagePos, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnMoveComplete"));
		curPageIndex = preIndex;
		curPageNum--;
		
		//填充
		if(fillPageDelegate != null)
			fillPageDelegate(curPageIndex, curPageNum);
		
		SetPageNumLab();
	}
	
	//统计当前页有多少个
	public int GetPerpageCount()
	{
		return (int)itemSize.x * (int)itemSize.y;
	}

	public void ClickEffect()
	{
		// The highlight is only shown when the logical page on screen is the page the click was
		// recorded on. The move methods hide it, and the BagPage tween callbacks call this again.
		if(this.curClickItemPageNum != curPageNum)
			return;
		BagItem item = GetCurPageItemByIndex(curPageIndex, curClickItemIndex);
		clickItemEffect.gameObject.SetActive( true );
		clickItemEffect.transform.position = item.gameObject.transform.position;
	}
	
	/// <summary>
	/// The parameter shadows the pageCount field, so adding pages leaves the total shown in the
	/// label unchanged. Each clone's PageID equals its index in the ring.
	/// </summary>
	public void AddPages(int pageCount)
	{
		for(int i = 0; i < pageCount; i++)
		{
			GameObject page = GameObject.Instantiate(pageObj) as GameObject;
			page.transform.parent = pageObj.transform.parent.transform;
			page.transform.localPosition = pageObj.transform.localPosition;
			page.transform.localScale = pageObj.transform.localScale;
			bagPageList.Add(page);
			page.GetComponent<BagPage>().PageID = bagPageList.Count-1;
			page.name = "page_"+(bagPageList.Count-1);
			page.SetActive(false);
		}
	}
	
	//需要手动切换成当前页，得到以之前的状态作为当前状态
	public void ManualMoveToPage(int pageIndex)
	{
		curPageNum = pageIndex;
		SetPageNumLab();
	}
	
	public void SetPageNumLab()
	{
		leftarrow.SetActive(curPageNum == 0 ? false : true);
		rightarrow.SetActive(curPageNum == pageCount-1 ? false : true);
		// Shows a 1-based count, e.g. curPageNum 0 with pageCount 5 gives 1/5. The arrows hide at
		// the first and last page.
		curPageNumLab.text = (curPageNum+1)+"/"+pageCount;
	}
}
