/*
 * Holds one fight-row slot: its icon, quality border, lock text and index. InitDealEventId copies
 * ItemID into the object's button tag, so ItemID must be assigned first.
 */
using UnityEngine;

public class PetFightItem : MonoBehaviour {
    
    public DynamicTexture Icon;
    public UISprite qulity;

    public UILabel lockLab;

    public int ItemID = -1;

    public string LockLab
    {
        set
        {
            lockLab.text = value;
        }
    }

    public void SetIconBorder(string icon)
    {
        qulity.spriteName = icon;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void InitDealEventId()
    {
        transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
