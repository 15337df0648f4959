/*
 * Fills one reward slot's widgets: SetNum writes the count label, SetIcon loads or hides the icon
 * texture, and SetQuality picks a frame sprite from a quality value. The setters touch separate
 * widgets and can be called in any order.
 */
using UnityEngine;

public class TaskAwardItem : MonoBehaviour 
{
    public UILabel Number;
    public DynamicTexture Icon;
    public UISprite NumBg;
    public UISprite Bg;

    public UILabel name;

    public int id;

    // Use this for initialization
    void Start () 
    {
    
    }
    
    // Update is called once per frame
    void Update () 
    {
    
    }

    public void SetNum(int val)
    {
        // A zero count blanks the label instead of showing "x0"; a count of 3 shows "x3".
        if (0 == val)
        {
            Number.text = string.Empty;
            return;
        }

        Number.text = "x" + val.ToString();
    }

    public void SetIcon(string iconName)
    {
        // An empty name hides the icon instead of loading a texture.
        if (string.Empty == iconName)
        {
            Icon.enabled = false;
            return;
        }

        Icon.SetTexture(iconName);
        Icon.SetTexture(iconName);
        Icon.enabled = true;
    }

    public void SetQuality(int quality)
    {
        string spriteName = "box1_bg";
        // The int is cast to the quality enum: normal, green, blue, purple, orange and yellow map
        // to box1_bg through box6_bg, and any other value falls back to box1_bg, like normal.
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                spriteName = "box1_bg";
                break;
            case EquipmentCommon.EquipQuality_E.green:
                spriteName = "box2_bg";
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                spriteName = "box3_bg";
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                spriteName = "box4_bg";
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                spriteName = "box5_bg";
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                spriteName = "box6_bg";
                break;
            default:
                spriteName = "box1_bg";
                break;
        }

        Bg.spriteName = spriteName;
    }
}
