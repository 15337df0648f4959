/*
 * Shows a week of daily login gifts: seven tags, each with an icon, name, claimable mark and
 * selection frame, plus the free and VIP gift panels of the selected day. UpdateTag refreshes one
 * tag by its index. SelectTag moves the frame and fills both panels and their buttons from the
 * same per-day info object.
 */
using UnityEngine;

/// <summary>
/// Login gifts by day: one tag per day, and the free and VIP gifts of the selected day.
/// </summary>
public class CumulativeLandGift : MonoBehaviour
{
    public static CumulativeLandGift Instance = null;

    public DynamicTexture[] tagIcons = new DynamicTexture[7];
    public UILabel[] tagNames = new UILabel[7];
    public GameObject[] tagMarks = new GameObject[7];
    public GameObject[] tagSelects = new GameObject[7];

    public UILabel freeTitle;
    public UILabel vipTitle;
    public UILabel vipWarning;
    public SevenTargetRewardItem[] freeGift = new SevenTargetRewardItem[3];
    public SevenTargetRewardItem[] vipGift = new SevenTargetRewardItem[3];
    public GameObject freeReceive;
    public GameObject vipReceive;
    public GameObject vipRecharge;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The mark shows while a gift of the day can be received.
    /// </summary>
    public void UpdateTag(GiftsUIInfo.CumulativeLandGift info, int index)
    {
        tagIcons[index].SetTexture(info.giftIcon);
        tagNames[index].text = info.giftName;
        // The mark shows while either the free gift or the VIP gift is active and still unclaimed.
        tagMarks[index].SetActive((info.freeActive && info.freeUnReceive) || (info.vipActive && info.vipUnReceive));
    }

    public void SelectTag(GiftsUIInfo.CumulativeLandGift info)
    {
        for (int i = 0; i < tagSelects.Length; i++)
        {
            // info.day counts from 1, so day 1 selects tag 0.
            tagSelects[i].SetActive(i == info.day - 1);
        }
        freeTitle.text = info.freeTitle;
        vipTitle.text = info.vipTitle;
        vipWarning.text = info.vipWarning;
        SetGifts(freeGift, info.freeGiftInfo, true);
        SetGifts(vipGift, info.vipGiftInfo, false);
        freeReceive.SetActive(info.freeActive && info.freeUnReceive);
        // Receive and recharge never show together: while a VIP recharge is still missing, only
        // the recharge button shows.
        vipReceive.SetActive(info.vipActive && info.vipUnReceive && !info.vipUnRecharge);
        vipRecharge.SetActive(info.vipUnRecharge);
    }

    // The tag is the "itemId,slot,quality,isFree,type" that clg_Tooltips reads.
    private void SetGifts(SevenTargetRewardItem[] items, GiftsUIInfo.GiftInfo[] infos, bool isFree)
    {
        // One info is read per item slot, so infos must hold at least as many entries as there are
        // items (three by default).
        for (int i = 0; i < items.Length; i++)
        {
            GiftsUIInfo.GiftInfo info = infos[i];
            items[i].gameObject.SetActive(info.active);
            items[i].itemName.text = info.giftname;
            items[i].itemNum.text = info.num.ToString();
            items[i].itemIcon.SetTexture(info.iconName);
            items[i].itemBg.spriteName = info.bgName;
            // For item 1001 in slot 0 with quality 3, a free gift and type 2, the tag reads
            // "1001,0,3,True,2", because the bool is written as True or False.
            items[i].itemEvent.Tag = info.itemID + "," + i + "," + info.quality + "," + isFree + "," + info.itemType;
        }
    }
}
