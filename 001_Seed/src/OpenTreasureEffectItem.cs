/*
 * Holds one draw result's widgets and data for OpenTreasureEffect and relays the iTween completion
 * messages back to it using ItemID. SetQuality maps a quality value to a background sprite, a
 * rarity badge and the name of the effect prefab to spawn.
 */
using UnityEngine;

public class OpenTreasureEffectItem : MonoBehaviour
{
    public DynamicTexture icon;
    public UISprite bg;
    public UISprite iconChip;
    public int ItemID;
    public string Title = string.Empty;
    public UISprite effectBg;
    public ParticleSystem effectPs;
    public bool needEffectBg = false;
    public int objItemID = -1;
    public UILabel ItemNum;
    public UISprite rare;
    public string effectName = string.Empty;
    public Transform FashionLevelUp = null;
    
    /// <summary>
    /// This can only show the marker; a false argument leaves it in whatever state it had.
    /// </summary>
    public void SetFashionUp(bool levelup = false)
    {
        if (levelup)
        {
            FashionLevelUp.localScale = Vector3.one;
        }
    }

	public void SetQuality(int quality)
	{
        string name = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
            name = "box1_bg";
            rare.enabled = false;
            // Play and OnShakeComplete check for this exact name to use the shorter 0.7 second
            // delay.
            effectName = "fx_ui_chouka_white_normal";
			break;
		case EquipmentCommon.EquipQuality_E.green:
            name = "box2_bg";
            rare.spriteName = "icon_rare2";
            effectName = "fx_ui_chouka_green";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
            name = "box3_bg";
            rare.spriteName = "icon_rare3";
            effectName = "fx_ui_chouka_blue";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
            name = "box4_bg";
            rare.spriteName = "icon_rare4";
			effectName = "fx_ui_chouka_purple";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
            name = "box5_bg";
            rare.spriteName = "icon_rare5";
			effectName = "fx_ui_chouka_orange";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			name = "box6_bg";
            rare.spriteName = "icon_rare6";
			effectName = "fx_ui_chouka_gold";
			break;
		// An unlisted quality gets the first background but leaves effectName and the rarity badge
		// unchanged from before.
		default:
            name = "box1_bg";
			break;
		}
		bg.spriteName = name;
	}

	/// <summary>
	/// Both relays assume OpenTreasureEffect.Instance is set, which its Awake does.
	/// </summary>
	public void OnMoveComplete()
    {
        OpenTreasureEffect.Instance.OnMoveComplete(ItemID);
    }

    public void OnShakeComplete()
    {
        OpenTreasureEffect.Instance.OnShakeComplete(ItemID);
    }
}
