using UnityEngine;
using Seed;

/// <summary>
/// A room slot of RoomListController: a PVPRoomListItem with the stamina cost and the heads of
/// the members, reporting to its own list.
/// </summary>
public class RoomItemController : PVPRoomListItem
{
	public UILabel stamina;
	public UISprite[] models;

	public int Stamina
	{
		set { stamina.text = value.ToString(); }
	}

	/// <summary>
	/// model is the career of the member in slot index.
	/// </summary>
	public void setModel(int index, int model)
	{
		models[index].spriteName = CommonTools.GetHeadIcon(model);
	}

	void OnDrag(Vector2 delta)
	{
		RoomListController.Instance.OnDrag(delta);
	}

	void OnClick()
	{
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			RoomListController.Instance.clickRoomItem(RoomId);
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}
}
