/*
 * Displays one item slot on the treasure screen with an icon and a quality-coloured background.
 * Drag events on the slot are handed to the shared OpenTreasureObjsController, so the slots move
 * as one group.
 */
using UnityEngine;

public class OpenTreasureItem : MonoBehaviour
{
    public DynamicTexture icon;
    public UISprite bg;
    public UISprite iconChip;
    public int ItemID;
    public int objItemID = -1;
    public UILabel ItemNum;
    /// <summary>
    /// Resets the slot to an empty texture and the first background; ItemNum and objItemID are left
    /// unchanged.
    /// </summary>
    public void ClearInfo()
    {
        icon.SetTexture(string.Empty);
        bg.spriteName = "box1_bg";

    }
    public void SetIcon(string iconName)
    {
        icon.SetTexture(iconName);
    }
    /// <summary>
    /// Uses the same quality-to-background mapping as OpenTreasureEffectItem.SetQuality, with
    /// unknown values falling back to box1_bg.
    /// </summary>
    public void SetQuality(int quality)
    {
        string name = "box1_bg";
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                name = "box1_bg";
                break;
            case EquipmentCommon.EquipQuality_E.green:
                name = "box2_bg";
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                name = "box3_bg";
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                name = "box4_bg";
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                name = "box5_bg";
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                name = "box6_bg";
                break;
            default:
                name = "box1_bg";
                break;
        }
        bg.spriteName = name;
    }
    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// NGUI sends OnDrag with the pointer delta to the dragged widget, and this forwards it
    /// unchanged to the controller's static Instance.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        OpenTreasureObjsController.Instance.OnDrag(delta);
    }
}
