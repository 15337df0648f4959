/*
 * Pages a room list eight slots at a time. CreateGroup adds a page holder under the shared Note
 * object, 800 units right of the first page per existing page, filled with eight hidden clones of
 * CopyItem. MoveLeft and MoveRight slide Note by one page width with iTween. State is 1 during a
 * slide and OnMoveComplete sets it back to 0, which blocks overlapping moves. A left move on the
 * last page calls requestNewPage instead of sliding.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void RequestNewPage();
public delegate void ClickRoomItem(string roomId);

public class PVPRoomListController : MonoBehaviour 
{
	/// <summary>
	/// Horizontal distance between pages, and the slide distance for one page.
	/// </summary>
	const float ListWidth = 800;

	public GameObject CopyItem;
	public Transform LeftButton;
	public Transform RightButton;

	public RequestNewPage 	requestNewPage;
	public ClickRoomItem 	clickRoomItem;

	public UILabel 			pageNum;

	public static PVPRoomListController Instance = null;

	/// <summary>
	/// Parent of every page holder, so moving it scrolls all pages together.
	/// </summary>
	private GameObject 											Note;
	private int 												page = 0;
	public int State{get;set;}
	/// <summary>
	/// Pages keyed by creation order, each holding its eight slots.
	/// </summary>
	private Dictionary<int,PVPRoomListItem[]> 					roomList = new Dictionary<int, PVPRoomListItem[]>();

	public Dictionary<int,PVPRoomListItem[]> RoomList { get{ return roomList; }}

	void Awake()
	{
		Instance = this;
		CopyItem.transform.localScale = Vector3.zero;
		Note = new GameObject("Note");
		Note.transform.parent = CopyItem.transform.parent;
		Note.transform.localScale = new Vector3(1,1,1);
		Note.transform.localPosition = new Vector3(0,0,0);

		// Both arrows stay hidden until there is a page to move to.
		LeftButton.localScale = Vector3.zero;
		RightButton.localScale = Vector3.zero;
	}

	void Start () 
	{
	}

	public void Reset()
	{
		page = 0;
		Note.transform.localPosition = Vector3.zero;
		foreach(PVPRoomListItem[] roomListItems in roomList.Values)
		{
			// Destroys the object two parents above the first slot's transform field, once for
			// each page.
			Destroy(roomListItems[0].transform.parent.parent.gameObject);
		}
		roomList.Clear();
		LeftButton.localScale = Vector3.zero;
		RightButton.localScale = Vector3.zero;
	}
	public void CreateGroup()
	{
		float posx = 0;
		if(roomList.Count == 0)
		{
			posx = 0;
		}
		else
		{
			// The first page's holder x, found through the same two-parent lookup, plus Count ×
			// 800. With 2 pages, the new page goes 1600 to the right of the first.
			posx = roomList[0][0].transform.parent.parent.localPosition.x + roomList.Count * ListWidth;
		}

		GameObject gameObject = new GameObject("note");
		gameObject.transform.parent = Note.transform;
		gameObject.transform.localScale = new Vector3(1,1,1);
		gameObject.transform.localPosition = new Vector3(posx,0,0);
		
		//复制8个RoomListItem
		PVPRoomListItem[] itemlist = new PVPRoomListItem[8];
		// Two columns, four rows. An even i gets x = -200 and an odd i gets 200. The row is i/2 ×
		// -85, so i = 5 sits at (200, -170).
		for(int i = 0 ; i < 8 ; i ++)
		{
			GameObject newGo = Instantiate(CopyItem) as GameObject;
			newGo.transform.parent = gameObject.transform;
			newGo.transform.localScale = new Vector3(1,1,1);
			newGo.name = i.ToString();
			
			float x = -200f;
			if(i % 2 != 0)x *= -1;
			float y = (i / 2) * -85f;
			newGo.transform.localPosition = new Vector3(x,y,0);
			
			itemlist[i] = newGo.GetComponent<PVPRoomListItem>();

			// An empty RoomId collapses the slot to zero scale until a room is assigned.
			itemlist[i].RoomId = string.Empty;
		}
		// The key is the count before the add, so keys run 0, 1, 2 and start over after Reset.
		roomList.Add(roomList.Count,itemlist);

		//判断右边地图是否可以启用
		if(roomList.Count > page + 1)
		{
			RightButton.localScale = new Vector3(1,1,1);
		}

		pageNum.text = (page + 1).ToString()+ "/" + roomList.Count.ToString();
	}
	public void MoveLeft() 
	{
		// State 1 means a slide is in progress, so the request is ignored.
		if(State != 0)return;//正在移动 不进行操作
		if(page == roomList.Count - 1)
		{
			// On the last page there is no slide. The handler is asked for more rooms instead.
			if(requestNewPage != null)
				requestNewPage();
			return;
		}
		page ++;
		State = 1;
		// oncompletetarget sends the completion message to this object's OnMoveComplete, not to
		// Note.
		iTween.MoveTo(Note.gameObject,iTween.Hash("position",
		                        Note.transform.localPosition - new Vector3(ListWidth,0,0),
		                        "islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutCirc,
	                            "oncomplete","OnMoveComplete","oncompletetarget",this.gameObject));
		LeftButton.localScale = new Vector3(1,1,1);
		// Hides the right arrow when the new page is the last one.
		if(page + 1 >= roomList.Count)
		{
			RightButton.localScale = Vector3.zero;
		}

		pageNum.text = (page + 1).ToString()+ "/" + roomList.Count.ToString();

	}

	public void MoveRight() //向右走
	{
		if(State != 0)return;//正在移动 不进行操作
		// The first page cannot move further back.
		if(page == 0)
		{
			return;
		}
		page --;
		State = 1;
		iTween.MoveTo(Note.gameObject,iTween.Hash("position",
		                                          Note.transform.localPosition + new Vector3(ListWidth,0,0),
		                                          "islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutCirc,
		                                          "oncomplete","OnMoveComplete","oncompletetarget",this.gameObject));
		if(page == 0)
		{
			LeftButton.localScale = Vector3.zero;
		}
		RightButton.localScale = new Vector3(1,1,1);

		// The page label updates when the slide starts, not when it ends.
		pageNum.text = (page + 1).ToString()+ "/" + roomList.Count.ToString();
	}
	
	void Update () 
	{
	
	}

	public void OnDrag(Vector2 delta)
	{
		// Slides only when idle and the horizontal movement is more than 5. A leftward drag moves
		// to the next page.
		if(State == 0 && Mathf.Abs(delta.x) > 5)
		{
			if(delta.x < 0)
			{
				MoveLeft();
			}
			else
			{
				MoveRight();
			}
		}
	}
	public void ClickRoomItem(string roomId)
	{
		if(clickRoomItem != null)
		clickRoomItem(roomId);
	}

	/// <summary>
	/// Called by iTween when a slide ends. It re-enables paging.
	/// </summary>
	void OnMoveComplete()
	{
		State = 0;
	}
}
