using UnityEngine;

/// <summary>
/// A target with its texts, its gifts (gp) and the collect button, which carries the target id
/// and works once the target is reached. A gift's tag is "itemId,column,row,quality,type".
/// </summary>
public class TargetGiftItem : MonoBehaviour
{
	public UILabel txt1;
	public UILabel txt2;
	public NGUIButtonEvent collect;
	public SevenTargetRewardItem[] gp = new SevenTargetRewardItem[4];

	public void SetInfo(GiftsUIInfo.TargetGiftInfo info)
	{
		txt1.text = info.txt1;
		txt2.text = info.txt2;
		collect.Tag = info.targetId.ToString();
		collect.ButtonEnable = info.reached;
		for (int i = 0; i < gp.Length; i++)
		{
			GiftsUIInfo.GiftInfo gift = info.giftInfo[i];
			gp[i].gameObject.SetActive(gift.active);
			gp[i].itemName.text = gift.giftname;
			gp[i].itemNum.text = gift.num.ToString();
			gp[i].itemIcon.SetTexture(gift.iconName);
			gp[i].itemBg.spriteName = gift.bgName;
			gp[i].itemEvent.Tag = gift.itemID + "," + i + "," + info.uiId + "," + gift.quality + "," + gift.itemType;
		}
	}
}
