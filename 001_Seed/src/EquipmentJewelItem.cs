using UnityEngine;

/// <summary>
/// A jewel in the bag that fits the selected socket.
/// </summary>
public class EquipmentJewelItem : EquipmentDiamondItem
{
	public int itemId;

	private bool isDrag = false;

	void OnPress(bool pressed)
	{
		if (isDrag)
		{
			isDrag = false;
			return;
		}
		if (pressed) return;
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			Seed.App.game.guiMgr.sendEvnet("Equipment_ClickJewelItem", Id.ToString());
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}

	void OnDrag(Vector2 delta)
	{
		isDrag = true;
		EquipmentJewelItems.Instance.OnDrag(delta);
	}
}
