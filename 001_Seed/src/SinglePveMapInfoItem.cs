/*
 * Fills one reward cell from the values passed in. nameLab, numbLab and getedFlag may be null, but
 * icon, bg and fragmentTra are used without checks. A count above 1 shows as "x" plus the count,
 * e.g. 5 gives "x5"; otherwise the label is empty.
 */
using UnityEngine;

public class SinglePveMapInfoItem : MonoBehaviour
{
	public UILabel nameLab;
	public UILabel numbLab;
	public DynamicTexture icon;
	public UISprite bg;
	public Transform getedFlag;
	public Transform fragmentTra;
	
	public void SetInfo(int buttonId, int itemId, int itemType, string iconName, string itemName, string bgName, int numb, bool fragmentFlag, bool get = false)
	{
		this.icon.SetTexture(iconName);
		this.bg.spriteName = bgName;
		if(this.nameLab!=null)
			this.nameLab.text = itemName;
		if(this.numbLab!=null)
		{
			if(numb>1)
				this.numbLab.text = "x" + numb.ToString();
			else
				this.numbLab.text = string.Empty;
		}
		
		if(fragmentFlag)
		{
			fragmentTra.localScale = Vector3.one;
		}
		else
		{
			fragmentTra.localScale = Vector3.zero;
		}
		
		if(this.getedFlag!=null)
		{
			if(get)
				this.getedFlag.localScale = Vector3.one;
			else
				this.getedFlag.localScale = Vector3.zero;
		}
		
		// The tag packs three comma-separated values; example: itemId 1001, buttonId 3 and
		// itemType 2 give "1001,3,2".
		base.gameObject.GetComponent<NGUIButtonEvent>().Tag = itemId.ToString() + "," + buttonId.ToString() + "," + itemType.ToString();
	}
}
