/*
 * Drives a paged map screen that treats the three mapBg objects as a ring: one sits at curPos, and
 * the other two are swapped in from prePos or postPos. InitMap clears the old buttons, fills the
 * labels and arrows, clones copyItem once per map item and copyLine once between each consecutive
 * pair, then calls initEnd, which must already be assigned. A drag, MoveLeft or MoveRight tweens
 * the current background out and a neighbour in. The completion callback blanks the old texture,
 * rotates curMapBgID and passes mapId plus or minus one to moveEndInitMap. moveFlag blocks drags
 * from the start of a move until InitMap or another caller sets it false, while isMoving only
 * covers the tween itself. UpdateBox starts a looping bounce on the star box through chained
 * iTween callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class SinglePveMap : MonoBehaviour
{
	/// <summary>
	/// One box per star level; UpdateBox shows only box[starLevel].
	/// </summary>
	public Transform[] box = new Transform[3];
	private int mapId;

	public UILabel chapterLab;
	public UILabel mapNameLab;
	
	public UILabel goldLab;
	public UILabel staminaLab;
	
	public UILabel starLab;
	public Transform starBox;
	public GameObject starBoxEffect;
	
	public GameObject copyItem;
	public Transform itemParentTra;
	public GameObject copyLine;
	
	public Transform leftArrow;
	public Transform rightArrowActive;
	public Transform rightArrowUnactive;
	
	private string preMapName;
	private string postMapName;
	public Vector3 curPos;
	public Vector3 prePos, postPos;
	/// <summary>
	/// moveToLeftFlag allows MoveLeft, which asks for mapId+1; moveToRightFlag allows MoveRight,
	/// which asks for mapId-1.
	/// </summary>
	private bool moveToLeftFlag, moveToRightFlag;
	private bool isMoving;
	public bool moveFlag;
	public MoveEndInitMap moveEndInitMap;
	public delegate void InitEnd();
	public InitEnd initEnd;
	
	public Transform selectFlagTra;
	public Transform selectFlag;
	/// <summary>
	/// Multipliers that turn a map item's mapPosition into a local position under itemParentTra.
	/// </summary>
	private float itemActiveWidthSize;
	private float itemActiveHeightSize;
	public	UIRoot root;
	public Transform starBoxTra;
	public SinglePveMapStarGift starGiftPop;
	
	public Transform topBatten;
	public Transform bottomBatten;
	public Transform leftBatten;
	public Transform rightBatten;
	
	private	List<GameObject> buttonList = new List<GameObject>();
	private List<GameObject> lineList = new List<GameObject>();
	
	private bool starBoxEffectAuto;
	private bool starBoxEffectUpdate;
	
	public GameObject[] mapBg = new GameObject[3];
	/// <summary>
	/// Index in mapBg of the visible background. Starting at 1 makes GetMapID(-1) return 0 and
	/// GetMapID(1) return 2.
	/// </summary>
	private int curMapBgID = 1;
	
	/// <summary>
	/// Design size that the backgrounds, battens and item positions are scaled against.
	/// </summary>
	private	Vector2 bgDefaultSize = new Vector2(1136f,640f);

	public bool CanDrag = true;
	
	public static SinglePveMap Instance = null;
	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
		copyLine.transform.localScale = Vector3.zero;
		this.selectFlag.localScale = Vector3.zero;
		this.curMapBgID = 1;
		
		// Example: a 1920x1080 screen with activeHeight 640 and CameraSize 1 gives width ≈1137.8
		// and height 640, so each background scales by about (1.0016, 1).
		float width = Screen.width * ((float)root.activeHeight/(float)Screen.height);
		float height = (float)root.activeHeight;
		width = width*Seed.App.game.guiMgr.CameraSize;
		height = height*Seed.App.game.guiMgr.CameraSize;
		for(int i=0;i<mapBg.Length;i++)
		{
			mapBg[i].transform.localScale = new Vector3(width/bgDefaultSize.x, height/bgDefaultSize.y, 1f);
		}
		// Item x positions use the width ratio times an extra constant, while y positions use the
		// height ratio alone.
		this.itemActiveWidthSize = width/bgDefaultSize.x*1.1833333f;
		this.itemActiveHeightSize = height/bgDefaultSize.y*1f;
		
		UISprite widSprite = this.topBatten.GetComponent<UISprite>();
		// The size is computed from the top batten's current width before it is overwritten, so
		// the top and bottom battens end up the same width.
		int size = (int)((width/bgDefaultSize.x)*this.topBatten.GetComponent<UISprite>().width);
		this.bottomBatten.GetComponent<UISprite>().width = size;
		widSprite.width = size;
		
		UISprite higSprite = this.leftBatten.GetComponent<UISprite>();
		// The left and right battens scale their width sprite dimension by the height ratio
		// instead.
		size = (int)((height/bgDefaultSize.y)*this.leftBatten.GetComponent<UISprite>().width);
		this.rightBatten.GetComponent<UISprite>().width = size;
		higSprite.width = size;
		// The item container's offset is scaled by the same ratios, and its z is forced to 1.
		this.itemParentTra.transform.localPosition = new Vector3(this.itemParentTra.transform.localPosition.x*(width/bgDefaultSize.x),
			this.itemParentTra.transform.localPosition.y*(height/bgDefaultSize.y), 1f);

	}
	
	public void InitMap(int id, string chapter, string mapName, string curBgName, string preBgName, string postBgName, bool leftFlag, bool rightFlag, bool lockRight, List<SinglePveMapUIInfo.MapItem> infoList)
	{
		if(buttonList.Count>0) this.ClearMapButton();
		
		this.mapId = id;
		this.chapterLab.text = chapter;
		this.mapNameLab.text = mapName;

		// Only the current background gets its texture now; the neighbour names are stored and
		// loaded only when a move starts.
		this.mapBg[this.curMapBgID].GetComponent<DynamicTexture>().SetTexture(curBgName);
		this.preMapName = preBgName;
		this.postMapName = postBgName;
		
		if(leftFlag) this.leftArrow.localScale = Vector3.one;
		else this.leftArrow.localScale = Vector3.zero;
		
		if(rightFlag) this.rightArrowActive.localScale = Vector3.one;
		else this.rightArrowActive.localScale = Vector3.zero;
		
		if(lockRight) this.rightArrowUnactive.localScale = Vector3.one;
		else this.rightArrowUnactive.localScale = Vector3.zero;
		
		// The flags cross over: rightFlag enables MoveLeft and leftFlag enables MoveRight.
		this.moveToLeftFlag = rightFlag;
		this.moveToRightFlag = leftFlag;
		
		// A locked right side shows the inactive arrow and disables MoveLeft even when rightFlag
		// is set.
		if(this.moveToLeftFlag)	this.moveToLeftFlag = !lockRight;
		
		for(int i=0; i<infoList.Count; i++)
		{
			SinglePveMapUIInfo.MapItem info = infoList[i];
			
			GameObject button = Instantiate(this.copyItem) as GameObject;
			button.transform.parent = this.itemParentTra;
			button.transform.localScale = Vector3.one;
			button.name = "mapItem" + i;
			// Example: mapPosition (100, 50) with factors (1.2, 1) lands at (120, 50).
			button.transform.localPosition = Vector3.zero + new Vector3(info.mapPosition.x*this.itemActiveWidthSize, info.mapPosition.y*this.itemActiveHeightSize, 0);
			button.GetComponent<SinglePveMapItem>().SetInfo(info.id, info.passName, info.starNumb, info.iconName, info.bgName, info.isActive, info.isSelect, info.passType, info.star1, info.star2, info.star3);

			this.buttonList.Add(button);
		}
		
		// n items give n-1 connecting lines; an empty or single-item list gives none.
		for(int i=0; i<infoList.Count-1; i++)
		{
			GameObject line = Instantiate(copyLine) as GameObject;
			line.transform.parent = this.itemParentTra;
			line.transform.localScale = Vector3.one;
			// Each line starts at button i and is as wide as the local distance to button i+1;
			// example: from (0,0) to (30,40) gives width 50.
			line.transform.localPosition = this.buttonList[i].transform.localPosition;
			
			float xDState = this.buttonList[i+1].transform.localPosition.x - this.buttonList[i].transform.localPosition.x;
			float yDState = this.buttonList[i+1].transform.localPosition.y - this.buttonList[i].transform.localPosition.y;
			float stateSquare = Mathf.Sqrt(xDState*xDState + yDState*yDState);
			line.GetComponent<UISprite>().width = (int)stateSquare;
			
			Vector3 compareVector = this.buttonList[i+1].transform.position - this.buttonList[i].transform.position;
			// Vector3.Angle returns an unsigned 0–180 value, so the sign of the y difference sets
			// the rotation direction; a next button lower down gives a negative angle.
			float betweenAngle = Vector3.Angle(compareVector, this.buttonList[i].transform.right)*Mathf.Sign(yDState);
			line.transform.Rotate(new Vector3(0, 0, betweenAngle));
			
			// The line's sprite follows whether the item it leads to is active.
			if(infoList[i+1].isActive) line.GetComponent<UISprite>().spriteName = "pve_mapline";
			else line.GetComponent<UISprite>().spriteName = "pve_mapline_cool";
			
			this.lineList.Add(line);
		}
		
		this.moveFlag = false;

		this.initEnd();
	}
	
	public void UpdateResGold(int value)
	{
		this.goldLab.text = value.ToString();
	}
	
	public void UpdateResStamina(int value)
	{
		this.staminaLab.text = value.ToString();
	}
	
	public void UpdateBox(int star, int starLevel, int targetStar, int starMaxLevel, bool isHide = false)
	{
		this.starBoxEffect.SetActive(false);
		this.SetStarBoxEffect(false);
		
		// At the top level, or when hidden, the box is hidden and the label shows star/star.
		if(starLevel>=starMaxLevel || isHide)
		{
			this.starBoxTra.localScale = Vector3.zero;
			this.starLab.text = star.ToString() + "/" + star.ToString();
		}
		else
		{
			this.starBoxTra.localScale = Vector3.one;
			this.starLab.text = star.ToString() + "/" + targetStar.ToString();
			// Example: starLevel 1 with three boxes shows only box[1]; a starLevel outside the
			// array shows none.
			for(int i=0; i<this.box.Length; i++)
			{
				if(i==starLevel) this.box[i].localScale = Vector3.one;
				else this.box[i].localScale = Vector3.zero;
			}
			// Once the target is reached, the effect object is shown, its parent's GUIModel
			// UpCount is reset to 0, and the bounce loop starts.
			if(star>=targetStar)
			{
				this.starBoxEffect.SetActive(true);
				this.starBoxEffect.transform.parent.GetComponent<GUIModel>().UpCount = 0;
				this.SetStarBoxEffect(true);
			}
		}
	}
	
	public void SetStarBoxEnabled(bool active)
	{
		if(active)
			this.starGiftPop.transform.localScale = Vector3.one;
		else
			this.starGiftPop.transform.localScale = Vector3.zero;
	}
	
	public void OnDrag(Vector2 delta)
	{
		if(!this.CanDrag) return;
		if(moveFlag) return;
		// Horizontal drags of 5 units or less are ignored. A negative x (a leftward drag) calls
		// MoveLeft.
		if(Mathf.Abs(delta.x)>5f)
		{
			if(delta.x<0)
			{
				this.MoveLeft();
			}
			else
			{
				this.MoveRight();
			}
		}
	}
	
	public void MoveLeft()
	{
		if(!this.moveToLeftFlag) return;
		if(!this.CanDrag) return;
		if(isMoving) return;
		
		// isMoving is cleared in the completion callback, but moveFlag stays true until something
		// else resets it.
		this.moveFlag = true;
		this.isMoving = true;
		this.ClearMapButton();
		// The background at offset -1 becomes the new "next" neighbour once the ring rotates
		// forward, so it is parked at postPos first.
		this.mapBg[this.GetMapID(-1)].transform.localPosition = this.postPos;
		iTween.MoveTo(this.mapBg[this.GetMapID(0)], 
		              iTween.Hash(
			"position",this.prePos,
			"islocal",true,
			"time",0.3f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","OnMoveCompleteLeft",
			"oncompletetarget",this.gameObject
			)
		);
		
		// The next background loads postMapName and slides to curPos alongside the outgoing one.
		this.mapBg[this.GetMapID(1)].GetComponent<DynamicTexture>().SetTexture(this.postMapName);
		iTween.MoveTo(this.mapBg[this.GetMapID(1)], 
		              iTween.Hash(
			"position",this.curPos,
			"islocal",true,
			"time",0.3f,
			"easetype",iTween.EaseType.easeInOutExpo 
			)
		);
	}
	//-1:pre
	//1:post
	private int GetMapID(int value)
	{
		// Wraps an offset of -1, 0 or 1 over the three backgrounds; example: current 2 with +1
		// gives 0, and current 0 with -1 gives 2.
		int newID = this.curMapBgID;
		newID = newID + value;
		if(newID==3) newID = 0;
		if(newID==-1) newID = 2;
		return newID;
	}
	
	private void OnMoveCompleteLeft()
	{
		// The background that just left the view is blanked, and the ring then advances so the
		// incoming one becomes current.
		this.mapBg[this.GetMapID(0)].GetComponent<DynamicTexture>().SetTexture(string.Empty);
		this.curMapBgID = this.GetMapID(1);
		this.moveEndInitMap.Invoke(this.mapId+1);
		this.isMoving = false;
	}
	
	public void MoveRight()
	{
		if(!this.moveToRightFlag) return;
		if(!this.CanDrag) return;
		if(isMoving) return;
		
		this.moveFlag = true;
		this.isMoving = true;
		this.ClearMapButton();
		// Mirror of MoveLeft: the background at offset +1 becomes the new "previous" neighbour
		// after the ring rotates back, so it is parked at prePos.
		this.mapBg[this.GetMapID(1)].transform.localPosition = this.prePos;
		iTween.MoveTo(this.mapBg[this.GetMapID(0)], 
		              iTween.Hash(
			"position",this.postPos,
			"islocal",true,
			"time",0.3f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","OnMoveCompleteRight",
			"oncompletetarget",this.gameObject)
		);
		
		this.mapBg[this.GetMapID(-1)].GetComponent<DynamicTexture>().SetTexture(this.preMapName);
		iTween.MoveTo(this.mapBg[this.GetMapID(-1)], 
		              iTween.Hash(
			"position",this.curPos,
			"islocal",true,
			"time",0.3f,
			"easetype",iTween.EaseType.easeInOutExpo 
			)
		);
	}
	
	private void OnMoveCompleteRight()
	{
		this.mapBg[this.GetMapID(0)].GetComponent<DynamicTexture>().SetTexture(string.Empty);
		this.curMapBgID = this.GetMapID(-1);
		this.moveEndInitMap.Invoke(this.mapId-1);
		this.isMoving = false;
	}
	
	private void ClearMapButton()
	{
		this.starBoxEffect.SetActive(false);
		this.SetStarBoxEffect(false);
		this.starBoxTra.localScale = Vector3.zero;
		
		// selectFlag is moved back under selectFlagTra and hidden before the buttons are
		// destroyed, so it is not destroyed along with a button it may sit under.
		this.selectFlag.parent = this.selectFlagTra;
		this.selectFlag.localScale = Vector3.zero;
		
		for(int i=0; i<this.buttonList.Count; i++)
		{
			Destroy(this.buttonList[i]);
		}
		this.buttonList.Clear();
		for(int i=0; i<this.lineList.Count; i++)
		{
			Destroy(this.lineList[i]);
		}
		this.lineList.Clear();
	}
	
	/// <summary>
	/// Turning the effect off resets the star box pose and clears starBoxEffectAuto; a chain
	/// already running stops at its next PlayStarBoxEffect5 check.
	/// </summary>
	private void SetStarBoxEffect(bool flag)
	{
		if(!flag)
		{
			this.starBox.transform.localPosition = Vector3.zero;
			this.starBox.transform.localScale = Vector3.one;
			this.starBoxEffectAuto = false;
		}
		else
		{
			this.starBoxEffectAuto = true;
			this.PlayStarBoxEffect1();
		}
	}
	
	private void PlayStarBoxEffect1()
	{
		// starBoxEffectUpdate stays true from here until step 5, so a second call cannot start a
		// parallel chain.
		if(!this.starBoxEffectAuto || this.starBoxEffectUpdate) return;
		this.starBoxEffectUpdate = true;
		iTween.MoveTo(this.starBox.gameObject, 
		              iTween.Hash(
			"position",new Vector3(0,-8,0),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","PlayStarBoxEffect2",
			"oncompletetarget",this.gameObject)
		);
		iTween.ScaleTo(this.starBox.gameObject, 
		               iTween.Hash(
			"scale",new Vector3(1f,0.6f,1),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInQuad)
		);
	}
	
	private void PlayStarBoxEffect2()
	{
		// Second step: jump up to y 25 with a slight vertical stretch.
		iTween.MoveTo(this.starBox.gameObject, 
		              iTween.Hash(
			"position",new Vector3(0,25,0),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","PlayStarBoxEffect3",
			"oncompletetarget",this.gameObject)
		);
		iTween.ScaleTo(this.starBox.gameObject, 
		               iTween.Hash(
			"scale",new Vector3(0.9f,1.1f,1),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInQuad)
		);
	}
	
	private void PlayStarBoxEffect3()
	{
		// Third step: land back at y -8, squashed to 0.8 height.
		iTween.MoveTo(this.starBox.gameObject, 
		              iTween.Hash(
			"position",new Vector3(0,-8,0),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","PlayStarBoxEffect4",
			"oncompletetarget",this.gameObject)
		);
		iTween.ScaleTo(this.starBox.gameObject, 
		               iTween.Hash(
			"scale",new Vector3(1f,0.8f,1),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInQuad)
		);
	}
	
	private void PlayStarBoxEffect4()
	{
		// Fourth step: settle at the origin at normal scale; the four 0.1 s steps make a 0.4 s
		// bounce.
		iTween.MoveTo(this.starBox.gameObject, 
		              iTween.Hash(
			"position",new Vector3(0,0,0),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInOutExpo,
			"oncomplete","PlayStarBoxEffect5",
			"oncompletetarget",this.gameObject)
		);
		iTween.ScaleTo(this.starBox.gameObject, 
		               iTween.Hash(
			"scale",new Vector3(1f,1f,1),
			"islocal",true,
			"time",0.1f,
			"easetype",iTween.EaseType.easeInQuad)
		);
	}
	
	private void PlayStarBoxEffect5()
	{
		// Clears the running flag first, so a stopped effect can be restarted later.
		this.starBoxEffectUpdate = false;
		if(!this.starBoxEffectAuto) return;
		// A 2 s tween to the same position acts as a pause before the next bounce.
		iTween.MoveTo(this.starBox.gameObject, 
		              iTween.Hash(
			"position",new Vector3(0,0,0),
			"islocal",true,
			"time",2f,
			"easetype",iTween.EaseType.linear,
			"oncomplete","PlayStarBoxEffect1",
			"oncompletetarget",this.gameObject)
		);
	}
}
