/*
 * Shows a diamond slot with icon, quality frame and count, and turns a release that did not follow
 * a drag into an Equipment_ClickDiamondItem event carrying Id. Drags are passed on to the shared
 * EquipmentDiamondItems instance instead.
 */
using Seed;
using UnityEngine;

public class EquipmentDiamondItem : MonoBehaviour {
	public DynamicTexture Icon;
	public UISprite qualityBg;
	public UILabel NumberLab;

	public int Id = -1;

	private bool isDrag = false;

	private void OnPress(bool pressed) {
		// OnDrag sets this flag, so the next press event is swallowed and a drag's release never
		// counts as a click.
		if (isDrag) {
			isDrag = false;
			return;
		}
		
		if(pressed) return;
		
		// sNextClickTime is static and shared, so a click on any item blocks further clicks for
		// 0.3 seconds of real time.
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			App.game.guiMgr.sendEvnet("Equipment_ClickDiamondItem", Id.ToString());

			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}
	
	public void SetQuality(int quality)
	{
		string iconName = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality) 
		{
			case EquipmentCommon.EquipQuality_E.normal:
				iconName = "box1_bg";
				break;
			case EquipmentCommon.EquipQuality_E.green:
				iconName = "box2_bg";
				break;
			case EquipmentCommon.EquipQuality_E.blue:
				iconName = "box3_bg";
				break;
			case EquipmentCommon.EquipQuality_E.purple:
				iconName = "box4_bg";
				break;
			case EquipmentCommon.EquipQuality_E.orange:
				iconName = "box5_bg";
				break;
			case EquipmentCommon.EquipQuality_E.yellow:
				iconName = "box6_bg";
				break;
			// Unknown qualities keep the box1_bg default.
			default:
				break;
		}
		qualityBg.spriteName = iconName;
	}
	
	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}
	
	public void SetNum(int num)
	{
		NumberLab.text = num.ToString();
	}

	private void OnDrag(Vector2 delta)
	{
		isDrag = true;
		EquipmentDiamondItems.Instance.OnDrag(delta);
	}
}
