/*
 * Shows one reward slot: SetQuality picks the background sprite for an equipment quality value,
 * and SetEffect shows at most one of the effect transforms.
 */
using UnityEngine;

public class BossBattleItem : MonoBehaviour
{
	public UILabel itemname;

	public UILabel title;

	public DynamicTexture icon;

	public UISprite bg;

	public UILabel num;

	public Transform[] effect = new Transform[5];

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetQuality(int quality)
	{
		// Any value outside the six named qualities falls back to the same box1_bg sprite as
		// normal.
		string text = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
			text = "box1_bg";
			break;

		case EquipmentCommon.EquipQuality_E.green:
			text = "box2_bg";
			break;

		case EquipmentCommon.EquipQuality_E.blue:
			text = "box3_bg";
			break;

		case EquipmentCommon.EquipQuality_E.purple:
			text = "box4_bg";
			break;

		case EquipmentCommon.EquipQuality_E.orange:
			text = "box5_bg";
			break;

		case EquipmentCommon.EquipQuality_E.yellow:
			text = "box6_bg";
			break;

		default:
			text = "box1_bg";
			break;
		}

		this.bg.spriteName = text;
	}

	public void SetEffect(int id)
	{
		// Only the effect whose position equals id stays active, so an id out of range hides all
		// of them.
		for (int i = 0; i < this.effect.Length; i++)
		{
			if (i == id)
			{
				this.effect[i].gameObject.SetActive(true);
			}
			else
			{
				this.effect[i].gameObject.SetActive(false);
			}
		}
	}
}
