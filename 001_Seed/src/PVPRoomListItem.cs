/*
 * One room slot. Setting RoomId writes the label and shows the slot only for a non-empty id. Each
 * people setter rewrites the "(current/max)" label using both values. Drags go to the list
 * controller for paging, and clicks pass RoomId to it, limited by a click time shared through
 * NGUICommonTools.
 */
using UnityEngine;

public class PVPRoomListItem : MonoBehaviour 
{
	/// <summary>
	/// This field hides the inherited Component.transform, so inside this class transform means
	/// this assigned Transform.
	/// </summary>
	public Transform transform;
	public UILabel roomId;
	public Transform league;
	public UILabel name;
	public UILabel people;

	private int currentPeople;
	private int maxPeople;
	private string roomlabelId=string.Empty;

	public string RoomId
	{
		get{ return roomId.text; }
		set
		{
			roomId.text = value.ToString();

			// An empty id hides the slot, and any other id shows it at normal scale.
			if(value == string.Empty)
			{
				transform.localScale = Vector3.zero;
				
			}
			else
			{
				transform.localScale = new Vector3(1,1,1);
			}
		}
	}
	public string Name
	{
		get{ return name.text; }
		set{ name.text = value;}
	}
	public int CurrentPeople
	{
		get{ return currentPeople; }
		set
		{
			currentPeople = value;
			// With 3 current and 8 max, the label reads "(3/8)". Setting only one value shows the
			// other as it stands, 0 at first.
			people.text = "(" + currentPeople.ToString() + "/" + maxPeople.ToString() + ")";
		}
	}
	public int MaxPeople
	{
		get{ return maxPeople; }
		set
		{
			maxPeople = value;
			people.text = "(" + currentPeople.ToString() + "/" + maxPeople.ToString() + ")";
		}
	}
	public string RoomLabelId
	{
		get{return roomlabelId;}
		set
		{
			roomlabelId = value;
		}	
	}
	public void SetLeague(string icon)
	{
		league.FindChild("icon").GetComponent<UISprite>().spriteName = icon;
	}
	void OnDrag(Vector2 delta)
	{
		if(PVPRoomListController.Instance != null)
		PVPRoomListController.Instance.OnDrag(delta);
		
	}
	void OnClick()
	{
		// Ignores clicks until the shared next-click time has passed, then pushes that time 0.3 s
		// ahead.
		if(NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			if(PVPRoomListController.Instance != null)
			PVPRoomListController.Instance.ClickRoomItem(RoomId);
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}
	
}
