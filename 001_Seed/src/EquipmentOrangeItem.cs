using UnityEngine;

/// <summary>
/// A gear row of the promote list: an EquipmentItem that reports to its own list.
/// </summary>
public class EquipmentOrangeItem : EquipmentItem
{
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
			Seed.App.game.guiMgr.sendEvnet("Equipment_ClickOrangeItem", Id.ToString());
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}

	void OnDrag(Vector2 delta)
	{
		isDrag = true;
		EquipmentOrangeItems.Instance.OnDrag(delta);
	}
}
