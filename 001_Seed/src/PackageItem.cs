/*
 * Displays one package item. SetQuality picks the background sprite for the quality, falling back
 * to box1_bg. SetEffect turns on the effect at the matching index and turns off all the others.
 */
using UnityEngine;

public class PackageItem : MonoBehaviour 
{
	public DynamicTexture icon;
	public UISprite bg;
	public UILabel count;
	public int id;
	public int itemid = 0;
	public GameObject effectobj;

	/// <summary>
	/// Five slots, matching the 0 to 4 range that PackageDownLoad.GetEffectIndex returns.
	/// </summary>
	public Transform[] effect = new Transform[5];
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void SetQuality(int quality)
	{
		string iconqualitySpirte = "box1_bg";
		switch( ( EquipmentCommon.EquipQuality_E )quality )
		{
		case EquipmentCommon.EquipQuality_E.normal:
			iconqualitySpirte = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			iconqualitySpirte = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			iconqualitySpirte = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			iconqualitySpirte = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			iconqualitySpirte = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			iconqualitySpirte = "box6_bg";
			break;
		default:
			iconqualitySpirte = "box1_bg";
			break;
		}
		// Sprite names map one-to-one onto the quality values, and unknown values use the normal
		// background.
		bg.spriteName = iconqualitySpirte;
	}

	/// <summary>
	/// The argument is treated as a slot index, not a quality. An index outside the array leaves
	/// every effect off.
	/// </summary>
	public void SetEffect(int quality)
	{
		for(int i = 0 ; i < effect.Length ; i ++)
		{
			if(i == quality)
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
