/*
 * Displays one equipment cost entry: a texture icon, a quality frame sprite and a have/need count
 * label, each set by a separate call from outside.
 */
using Seed;
using UnityEngine;

public class EquipmentCostItem : MonoBehaviour {
	public DynamicTexture icon;
	public UILabel costLabel;
	public UISprite bg;
	public NGUIButtonEvent clickCostItem;

	public int Id = -1;

	// Use this for initialization
	private void Start () {
	}

	// Update is called once per frame
	private void Update () {	
	}

	public void SetIcon(string name)
	{
		icon.SetTexture(name);
	}

	public void SetQuality(int quality)
	{
		// Quality values map to frame sprites box1_bg through box6_bg; any value outside the six
		// listed cases falls back to box1_bg.
		string qualityStr = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality) {
		case EquipmentCommon.EquipQuality_E.normal:
			qualityStr = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			qualityStr = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			qualityStr = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			qualityStr = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			qualityStr = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			qualityStr = "box6_bg";
			break;
		default:
			qualityStr = "box1_bg";
			break;
		}

		bg.spriteName = qualityStr;
	}

	public void SetLabel(int curNum, int costNum)
	{
		if (curNum >= costNum) {
			costLabel.text = curNum + "/" + costNum;
		} else if (curNum < costNum) {
			// NGUI colour tags turn only the current count red when it is short, e.g. 3 of 5 gives
			// [FF0000]3[-]/5.
			costLabel.text = "[FF0000]" + curNum + "[-]/" + costNum;
		}
	}
}
