/*
 * Shows one reward slot: SetQuality picks the background sprite from a quality value, and
 * SetEffect lights exactly one of the slot's effect objects. The slot's icon and count are set
 * directly through the public icon and numLab fields.
 */
using UnityEngine;

public class ActivityInfoItem : MonoBehaviour {

    /// <summary>
    /// Starts as five empty slots. SetEffect touches every slot, so each one must hold a Transform.
    /// </summary>
    public UnityEngine.Transform[] effect = new UnityEngine.Transform[5];
	public DynamicTexture icon;
	public UISprite bg;
    public UILabel numLab;
	public void SetQuality(int quality){
		string bg_sprite = string.Empty;
		// The int is cast to the enum without a range check. Any value with no matching case,
		// including undefined numbers, falls to default and gets box1_bg, the same as normal.
		switch((EquipmentCommon.EquipQuality_E)quality)
		{
            case EquipmentCommon.EquipQuality_E.normal:
                bg_sprite = "box1_bg";
			    break;
		    case EquipmentCommon.EquipQuality_E.green:
                bg_sprite = "box2_bg";
			    break;
		    case EquipmentCommon.EquipQuality_E.blue:
                bg_sprite = "box3_bg";
			    break;
		    case EquipmentCommon.EquipQuality_E.purple:
                bg_sprite = "box4_bg";
			    break;
		    case EquipmentCommon.EquipQuality_E.orange:
                bg_sprite = "box5_bg";
			    break;
		    case EquipmentCommon.EquipQuality_E.yellow:
                bg_sprite = "box6_bg";
			break;
		    default:
                bg_sprite = "box1_bg";
				break;
		}
		bg.spriteName = bg_sprite;
	}

    public void SetEffect(int id)
    {
        // Only the slot whose index equals id is enabled and all others are disabled. For example,
        // id 2 turns on effect[2] alone, while id -1 or id 5 turns every effect off.
        for (int i = 0; i < effect.Length; i++)
        {
            if (i == id)
            {
                effect[i].gameObject.SetActive(true);
            }
            else
            {
                effect[i].gameObject.SetActive(false);
            }
        }
    }
}
