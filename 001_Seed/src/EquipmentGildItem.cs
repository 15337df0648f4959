/*
 * Drives one NGUI cell in the gilding list: setters fill the icon, name, "+level" label, quality
 * frame and tip marker, a released tap reports Id as the Equipment_Gild_ClickItem event, and drags
 * go to the shared EquipmentGildItems instance.
 */
using UnityEngine;

public class EquipmentGildItem : MonoBehaviour {

	public DynamicTexture Icon;
	public UISprite bg;
	public UILabel NameLab;
	public UILabel LevelLab;


	/// <summary>
	/// Set by OnDrag and cleared by the next OnPress, so the release that ends a drag is swallowed
	/// instead of counting as a click.
	/// </summary>
	private bool isDrag = false;
	
	void OnPress(bool pressed){
		
		if(isDrag){
			isDrag = false;
			return;
		}
		
		if(pressed) return;
		// The throttle is a static value on NGUICommonTools, so a click on any item that uses it
		// blocks further clicks for 0.3 seconds.
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			string idStr = Id.ToString();
			Seed.App.game.guiMgr.sendEvnet("Equipment_Gild_ClickItem",idStr);
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}

	public int Id = -1;

	public Transform tipTra;
	public void SetTip(bool canGild){
		if(canGild){
			// Scaling to zero hides the tip without deactivating its object.
			tipTra.localScale = Vector3.one;
		}else{
			tipTra.localScale = Vector3.zero;
		}
	}

	public void SetIcon(string icon){
		Icon.SetTexture(icon);
	}

	public void SetName(string name){
		NameLab.text = name;
	}
	public void SetLevel(string lv){
		LevelLab.text = "+" + lv;
	}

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
		// Values with no matching case get the same frame as normal.
		default:
			boxIcon = "box1_bg";
			break;
		}
		bg.spriteName = boxIcon;
	}
	
	
	void OnDrag(Vector2 delta){
		isDrag = true;
		EquipmentGildItems.Instance.OnDrag (delta);
	}
}
