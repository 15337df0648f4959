/*
 * Drives one NGUI cell in the equipment list: setters fill the icon, name, quality frame and three
 * star sprites, a released tap reports Id as the Equipment_ClickItem event, and drags are passed
 * to the shared EquipmentItems instance.
 */
using UnityEngine;

public class EquipmentItem : MonoBehaviour {

	public DynamicTexture Icon;
	public UISprite bg;
	public UISprite[] starBg;
	public UILabel NameLab;
	
	/// <summary>
	/// Raised by OnDrag and cleared by the next OnPress, so a release after dragging is not taken
	/// as a click.
	/// </summary>
	private bool isDrag = false;

	void OnPress(bool pressed){
		if(isDrag){
			isDrag = false;
			return;
		}	
		if(pressed) return;

		// The 0.3 second throttle is a static value shared with other items, so one click blocks
		// clicks on all of them until it passes.
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			string idStr = Id.ToString();
			Seed.App.game.guiMgr.sendEvnet("Equipment_ClickItem",idStr);
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}



	public int Id = -1;

	public Transform tipTra;

	/// <summary>
	/// Below 11 all three slots are empty star boxes. 11–20, 21–30 and 31–40 fill one, two and
	/// three stars, and 41–70 repeats that pattern with moons. From 71 to 110 only the first
	/// sunfire slot is filled. For example, lv 35 fails the first three tests and lands in the lv
	/// &lt; 41 branch, so all three slots show qianghua_star. Levels of 111 or more match no branch
	/// and leave the sprites unchanged. starBg needs at least three entries.
	/// </summary>
	public void SetStarLevel(int lv){
		if(lv < 11){
			starBg[0].spriteName = "qianghua_star_box";
			starBg[1].spriteName = "qianghua_star_box";
			starBg[2].spriteName = "qianghua_star_box";
		}
		else if(lv < 21){
			starBg[0].spriteName = "qianghua_star";
			starBg[1].spriteName = "qianghua_star_box";
			starBg[2].spriteName = "qianghua_star_box";
		}
		else if(lv < 31){
			starBg[0].spriteName = "qianghua_star";
			starBg[1].spriteName = "qianghua_star";
			starBg[2].spriteName = "qianghua_star_box";
		}
		else if(lv < 41){
			starBg[0].spriteName = "qianghua_star";
			starBg[1].spriteName = "qianghua_star";
			starBg[2].spriteName = "qianghua_star";
		}
		else if(lv < 51){
			starBg[0].spriteName = "qianghua_moon";
			starBg[1].spriteName = "qianghua_moon_box";
			starBg[2].spriteName = "qianghua_moon_box";
		}
		else if(lv < 61){
			starBg[0].spriteName = "qianghua_moon";
			starBg[1].spriteName = "qianghua_moon";
			starBg[2].spriteName = "qianghua_moon_box";
		}
		else if(lv < 71){
			starBg[0].spriteName = "qianghua_moon";
			starBg[1].spriteName = "qianghua_moon";
			starBg[2].spriteName = "qianghua_moon";
		}
		else if(lv < 81){
			starBg[0].spriteName = "qianghua_sunfire";
			starBg[1].spriteName = "qianghua_sunfire_box";
			starBg[2].spriteName = "qianghua_sunfire_box";
		}
		else if(lv < 91){
			starBg[0].spriteName = "qianghua_sunfire";
			starBg[1].spriteName = "qianghua_sunfire_box";
			starBg[2].spriteName = "qianghua_sunfire_box";
		}
		else if(lv < 101){
			starBg[0].spriteName = "qianghua_sunfire";
			starBg[1].spriteName = "qianghua_sunfire_box";
			starBg[2].spriteName = "qianghua_sunfire_box";
		}
		else if(lv < 111){
			starBg[0].spriteName = "qianghua_sunfire";
			starBg[1].spriteName = "qianghua_sunfire_box";
			starBg[2].spriteName = "qianghua_sunfire_box";
		}
	}

	public void SetIcon(string icon){
		Icon.SetTexture(icon);
	}
	
	public void SetName(string name){
		NameLab.text = name;
	}
	/// <summary>
	/// The int is cast to the quality enum, and any value without a case gets box1_bg, the frame
	/// used for normal.
	/// </summary>
	public void SetQuality(int quality){
		string boxIcon = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
			boxIcon = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			boxIcon = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			boxIcon = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			boxIcon = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			boxIcon = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			boxIcon = "box6_bg";
			break;
		default:
			boxIcon = "box1_bg";
			break;
		}
		bg.spriteName = boxIcon;

	}
	
	
	void OnDrag(Vector2 delta){
		isDrag = true;
		EquipmentItems.Instance.OnDrag (delta);
	}
	
	
}
