/*
 * Runs a horizontal banner carousel whose items sit 280 units apart, with one indicator dot per
 * item. A ten-second timer in Update or a drag calls MoveStep. MoveStep first wraps items from the
 * far end next to the edge item so something can slide in, then tweens every item 280 units.
 * OnMoveComplete fires once per item, clears the moving flag, restarts the timer and lights the
 * dot of the centred item. After the move, Update puts the last or first item back in line beside
 * its neighbour.
 */
using UnityEngine;
using System.Collections;

public class BannerControl : MonoBehaviour
{
	private ArrayList bannerItemsList = new ArrayList();
	private ArrayList pointItemsList = new ArrayList();

	public GameObject bannerItem;
	public GameObject pointItem;
	public Transform pointsTra;
	public int offsetPos = 280;
	public int lastOffsetPos = 280;
	public string ClickTaskItemEvent = string.Empty;
	
	private int curClickIndex;
	private float itemSpacing = 20f;
	private bool isDrag;
	private bool isMove;	
	private bool isLeftLast;
	private bool isRightLast;

	private float autoTime = 10f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(autoTime > 0)
		{
			autoTime -= Time.deltaTime;
		}
		// When the countdown crosses zero it is held at 0, so only one automatic step fires until
		// OnMoveComplete restarts it.
		if(autoTime < 0)
		{
			autoTime = 0;
			if(!isMove && bannerItemsList.Count > 1)
			{
				MoveStep(true);
			}
		}
		if(!isMove)
		{
			// Finishes a wrap from MoveStep once the tweens end. After a left step, the last item
			// is put 280 right of the second-to-last, which restores list order across the strip.
			if(isLeftLast)
			{
				((GameObject)bannerItemsList[bannerItemsList.Count-1]).transform.localPosition = new Vector3(((GameObject)bannerItemsList[bannerItemsList.Count-2]).transform.localPosition.x+280,
									((GameObject)bannerItemsList[bannerItemsList.Count-2]).transform.localPosition.y,
									((GameObject)bannerItemsList[bannerItemsList.Count-2]).transform.localPosition.z);
				isLeftLast = false;
			}
			if(isRightLast)
			{
				((GameObject)bannerItemsList[0]).transform.localPosition = new Vector3(((GameObject)bannerItemsList[1]).transform.localPosition.x-280,
									((GameObject)bannerItemsList[1]).transform.localPosition.y,
									((GameObject)bannerItemsList[1]).transform.localPosition.z);
				isRightLast = false;
			}
		}
	}
	
	public void AutoMove()
	{
	}
	
	public void UpdatePointStatus()
	{
		int pointIndex = 0;
		for(int i = 0; i < bannerItemsList.Count; i+=1)
		{
			// The dot follows the item within 100 units of the centre. If no item is there, the
			// first dot lights.
			if(((GameObject)bannerItemsList[i]).transform.localPosition.x < 100)
			{
				if(((GameObject)bannerItemsList[i]).transform.localPosition.x > -100)
				{
					pointIndex = i;
				}
			}
		}
		for(int i = 0; i < pointItemsList.Count; ++i)
		{
			if(i == pointIndex)
			{
				((GameObject)pointItemsList[i]).GetComponent<BannerPointItem>().SetPoint(true);
			}else{
				((GameObject)pointItemsList[i]).GetComponent<BannerPointItem>().SetPoint(false);
			}
		}
	}
	
	public void UpdatePointsPos()
	{
		int itemCount = pointItemsList.Count;
		Vector3 pos = Vector3.zero;
		// Centres the dots on zero. With 3 dots at spacing 20, the start is -20, giving -20, 0,
		// 20. With 4 dots, the start is -10-20 = -30, giving -30, -10, 10, 30.
		if(itemCount%2 == 0)
		{
			pos = new Vector3(-(itemSpacing/2), 0, 0);
		}
		if(itemCount%2 == 1)
		{
			pos = pos-new Vector3((itemCount/2)*itemSpacing, 0, 0);
		}else{
			pos = pos-new Vector3((itemCount/2-1)*itemSpacing, 0, 0);
		}
		for(int i = 0; i < itemCount; ++i)
		{
			((GameObject)pointItemsList[i]).transform.localPosition = pos+new Vector3(itemSpacing*i, 0, 0);
		}
	}

	public void CreateBannerItem(string eventName, string icon)
	{
		GameObject item = GameObject.Instantiate(bannerItem) as GameObject;
		item.SetActive( true );
		item.transform.parent = this.transform;
		item.transform.localScale = Vector3.one;
		// Each new item is appended to the right, at offsetPos times the current count past the
		// template.
		item.transform.localPosition = new Vector3(bannerItem.transform.localPosition.x + offsetPos * bannerItemsList.Count,
														   bannerItem.transform.localPosition.y,
														   0);
		item.GetComponent<BannerItem>().EventName = eventName;
		item.GetComponent<BannerItem>().bannerCtr = this;
		item.GetComponent<BannerItem>().SetTexture( icon );
		
		GameObject point = GameObject.Instantiate(pointItem) as GameObject;
		point.SetActive( true );
		point.transform.parent = pointsTra;
		point.transform.localScale = Vector3.one;
		point.GetComponent<BannerPointItem>().SetPoint(false);
		
		pointItemsList.Add(point);
		bannerItemsList.Add(item);
		
		UpdatePointsPos();
		UpdatePointStatus();
		
	}
	
	public void CreateBannerItems(int count)
	{
		//init
		ClearItems();
		for(int i = 0; i < count; i++)
		{
			GameObject item = GameObject.Instantiate(bannerItem) as GameObject;
			item.name = i+"";
			item.transform.parent = this.transform;
			item.transform.localPosition = new Vector3(bannerItem.transform.localPosition.x + offsetPos * i,
														   bannerItem.transform.localPosition.y,
														   0);
			item.transform.localScale = Vector3.one;
			item.GetComponent<BannerItem>().ItemID = i;
			item.GetComponent<BannerItem>().bannerCtr = this;
			bannerItemsList.Add(item);
		}
		for(int i = 0; i < count; i++)
		{
			GameObject point = GameObject.Instantiate(pointItem) as GameObject;
			point.SetActive( true );
			point.transform.parent = pointsTra;
			point.transform.localScale = Vector3.one;
			point.GetComponent<BannerPointItem>().SetPoint(false);
			pointItemsList.Add(point);
		}
		// The template is hidden by zero scale rather than deactivated, and each clone sets its
		// own scale back to one.
		bannerItem.transform.localScale = Vector3.zero;
		
		curClickIndex = 0;
		
		UpdatePointsPos();
		UpdatePointStatus();
	}
	
	public void ClearItems()
	{
		for( int i = 0; i < bannerItemsList.Count; i++ )
		{
			// DestroyImmediate removes the old items at once, so a rebuild in the same call starts
			// from empty lists.
			GameObject.DestroyImmediate((GameObject)bannerItemsList[i]);
		}
		bannerItemsList.Clear();
		for( int i = 0; i < pointItemsList.Count; i++ )
		{
			GameObject.DestroyImmediate((GameObject)pointItemsList[i]);
		}
		pointItemsList.Clear();
	}

	public void OnDrag(Vector2 delta)
	{
		// Deltas between 0.1 and 140 start one step per drag while no step is running. With a
		// single item, the drag is only marked.
		if(!isMove && Mathf.Abs(delta.x) > 0.1f && Mathf.Abs(delta.x) < 140)
		{
			isDrag = true;
			if(bannerItemsList.Count == 1)
				return;
				
			MoveStep(delta.x<0);
			return;
		}
		
	}
	
	public void MoveStep(bool isLeft)
	{
		isMove = true;
		if(isLeft)
		{
			// Left step with three items and the last at x 0: items 0 and 1 move to 280 and 560.
			// All items then slide 280 left, to -280, 0 and 280, and Update later puts the last
			// item at 560.
			if(((GameObject)bannerItemsList[bannerItemsList.Count-1]).transform.localPosition.x < 200)
			{
				for(int i = 0; i < bannerItemsList.Count-1; ++i)
				{
					((GameObject)bannerItemsList[i]).transform.localPosition = new Vector3(((GameObject)bannerItemsList[bannerItemsList.Count-1]).transform.localPosition.x+280*(i+1),
									((GameObject)bannerItemsList[bannerItemsList.Count-1]).transform.localPosition.y,
									((GameObject)bannerItemsList[bannerItemsList.Count-1]).transform.localPosition.z);
				}
				isLeftLast = true;
			}
		}else{
			// A right step wraps only when the first item is within 200 of centre. With three
			// items and the first at 0, item 2 goes to -280 and item 1 to -560, then all slide 280
			// right.
			if(((GameObject)bannerItemsList[0]).transform.localPosition.x > -200)
			{
				if(((GameObject)bannerItemsList[0]).transform.localPosition.x < 200)
				{
					for(int i = bannerItemsList.Count-1; i > 0; --i)
					{
						((GameObject)bannerItemsList[i]).transform.localPosition = new Vector3(((GameObject)bannerItemsList[0]).transform.localPosition.x-280*(bannerItemsList.Count-i),
						((GameObject)bannerItemsList[0]).transform.localPosition.y,
						((GameObject)bannerItemsList[0]).transform.localPosition.z);
					}
					isRightLast = true;
				}
			}
		}

 		// Each item's tween names this object as its completion target, so OnMoveComplete runs
 		// once per item.
 		for(int i = 0; i < bannerItemsList.Count; ++i)
		{
			if(isLeft)
			{
				iTween.MoveTo(((GameObject)bannerItemsList[i]), iTween.Hash("position", new Vector3(((GameObject)bannerItemsList[i]).transform.localPosition.x-280,
										((GameObject)bannerItemsList[i]).transform.localPosition.y,
										((GameObject)bannerItemsList[i]).transform.localPosition.z),
						"islocal", true,
						"time", 0.2f,
						"easetype", iTween.EaseType.easeOutCubic,
						"oncomplete", "OnMoveComplete",
						"oncompletetarget", this.gameObject));
			}else{
				iTween.MoveTo(((GameObject)bannerItemsList[i]), iTween.Hash("position", new Vector3(((GameObject)bannerItemsList[i]).transform.localPosition.x+280,
										((GameObject)bannerItemsList[i]).transform.localPosition.y,
										((GameObject)bannerItemsList[i]).transform.localPosition.z),
						"islocal", true,
						"time", 0.2f,
						"easetype", iTween.EaseType.easeOutCubic,
						"oncomplete", "OnMoveComplete",
						"oncompletetarget", this.gameObject));
			}
		}
	}
	
	public void OnMoveComplete()
	{
		isDrag = false;
		isMove = false;
		autoTime = 10;
		UpdatePointStatus();
	}

	public void OnPress(bool pressed, int itemID)
	{
		if(!pressed)
		{
			//拖动在拖动之后	暂时不计算拖动惯性
			if(isDrag)
			{
				// Snaps after a drag to the nearest multiple of offsetPos, using the truncated x
				// of the first item. For example, 130 gives remainder 130 and offset -130, landing
				// on 0. A value of 200 gives +80, landing on 280, and -200 gives -80, landing on
				// -280.
				Vector3 first = ((GameObject)bannerItemsList[0]).transform.localPosition;
				
				int r = (int)first.x%offsetPos;
				
				float offpos = 0;
				if(r > 0)
				{
					if(r*2 > offsetPos)
					{
						offpos = -r+offsetPos;
					}else{
						offpos = -r;
					}
				}else if(r < 0)
				{
					if(r*2 < -offsetPos)
					{
						offpos = -r-offsetPos;
					}else{
						offpos = -r;
					}
				}
				MoveTo(offpos);
				
				isDrag = false;
			}else{
				curClickIndex = itemID;
				if(!string.IsNullOrEmpty(ClickTaskItemEvent) )
				{
				}
			}
		}
	}
	
	//根据偏移移动
	private void MoveTo(float offPos)
	{
		// Shifts every item by the same amount at once, without a tween.
		Vector3 curPos = Vector3.zero;
		for(int i = 0; i < bannerItemsList.Count; i++)
		{
			curPos = ((GameObject)bannerItemsList[i]).transform.localPosition;
			curPos.x += offPos;
			((GameObject)bannerItemsList[i]).transform.localPosition = curPos;
		}
	}
	
	public BannerItem GetTaskItem( int index )
	{
		return ((GameObject)bannerItemsList[index]).GetComponent<BannerItem>();
	}
}
