using UnityEngine;

/// <summary>
/// A gear row of the jewel tab: an EquipmentItem that reports to its own list and shows
/// whether a jewel of it can be upgraded.
/// </summary>
public class EquipJewelItem : EquipmentItem
{
	public void SetTip(bool canStrength)
	{
		tipTra.localScale = canStrength ? Vector3.one : Vector3.zero;
	}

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
			Seed.App.game.guiMgr.sendEvnet("Equip_Jewel_ClickItem", Id.ToString());
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}

	void OnDrag(Vector2 delta)
	{
		isDrag = true;
		EquipJewelItems.Instance.OnDrag(delta);
	}
}
