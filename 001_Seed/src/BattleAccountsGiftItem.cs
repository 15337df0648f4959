/*
 * Fills one reward tile with its background, an optional rarity sprite, the icon, the name and an
 * "x"-prefixed count, and shows or hides two marks by scaling them to one or zero. Both SetInfo
 * overloads do this; they differ only in the count's type and the button tag.
 */
using UnityEngine;

public class BattleAccountsGiftItem : MonoBehaviour {

    public UISprite bgSpr;
    public DynamicTexture iconSpr;
    public UILabel nameLab;
    public UILabel numbLab;
    public Transform extraTra;
    public Transform fragmentTra;//碎片
    public UISprite rareSpr;

    public void SetInfo(string icon, string bg, string name, int numb, bool extra, int itemId
		, int itemType, bool fragmentFlag, int buttonId, string rare)
    {
		bgSpr.spriteName = bg;
		// A null or empty rarity name disables the sprite instead of setting a blank name.
		if (string.IsNullOrEmpty(rare))
		{
			rareSpr.enabled = false;
		}
		else
		{
			rareSpr.enabled = true;
			rareSpr.spriteName = rare;
		}

		iconSpr.SetTexture(icon);
		nameLab.text = name;
		numbLab.text = "x" + numb;
		
		if (extra)
		{
			extraTra.localScale = Vector3.one;
		}
		else
		{
			extraTra.localScale = Vector3.zero;
		}
		
		if (fragmentFlag)
		{
			fragmentTra.localScale = Vector3.one;
		}
		else
		{
			fragmentTra.localScale = Vector3.zero;
		}
		
		// The tag reads "itemId,buttonId,itemType", for example "1001,2,3"; the string-count
		// overload below leaves out itemType.
		gameObject.GetComponent<NGUIButtonEvent>().Tag = itemId + "," + buttonId + "," + itemType;
	}
	
	public void SetInfo(string icon, string bg, string name, string numb, bool extra, int itemId
		, int itemType, bool fragmentFlag, int buttonId, string rare)
	{
		bgSpr.spriteName = bg;
		if (string.IsNullOrEmpty(rare))
		{
			rareSpr.enabled = false;
		}
		else
		{
			rareSpr.enabled = true;
			rareSpr.spriteName = rare;
		}
		
		iconSpr.SetTexture(icon);
		nameLab.text = name;
		numbLab.text = "x" + numb;
		
		if (extra)
		{
			extraTra.localScale = Vector3.one;
		}
		else
		{
			extraTra.localScale = Vector3.zero;
		}

        if (fragmentFlag)
        {
            fragmentTra.localScale = Vector3.one;
        }
        else
        {
            fragmentTra.localScale = Vector3.zero;
        }

		gameObject.GetComponent<NGUIButtonEvent>().Tag = itemId + "," + buttonId;
	}
}
