/*
 * Shows one stage card: a background texture, a title, a description, three rewards through
 * CounterpartReward, a claimed overlay and a selection effect. Its layer is always 1, and
 * CounterpartEnter uses that layer to group cards under their titles in the spring list.
 */
using System.Timers;
using UnityEngine;

public class CounterpartCustomItem : MonoBehaviour
{
    public DynamicTexture bg;
    public UILabel titleName;
    public UILabel titleDescripe;

    public CounterpartReward rewards;

    public GameObject overObj;
    public GameObject chooseEffect;

    public int index;

    /// <summary>
    /// CounterpartEnter passes this fixed layer number to the spring list for every card, both when
    /// adding and when showing or hiding cards.
    /// </summary>
    public int layer
    {
        get
        {
            return 1;
        }
    }

    public void setBG(string bgName)
    {
        bg.SetTexture(bgName);
    }

    public void setTitleName(string text)
    {
        titleName.text = text;
    }

    public void setTitleDescripe(string text)
    {
        titleDescripe.text = text;
    }

    ///<summary>
    ///
    ///变灰表示已领取
    ///
    ///</summary>
    public void setOverObjActive(bool active)
    {
        overObj.SetActive(active);
        if (active)
        {
            // Graying happens only when the overlay is turned on. Passing false hides the overlay
            // but does not restore the colors.
            rewards.SetRewardGray();
        }
    }

    public void setChooseEffectActive(bool active)
    {
        chooseEffect.SetActive(active);
    }

    public void setAllReward(string leftIcon,
        string leftNum,
        bool leftChip,
        string lb,
        string lr,
        bool leftEquip,
        string middleIcon,
        string middleNum,
        bool middleChip,
        string mb,
        string mr,
        bool middleEquip,
        string rightIcon,
        string rightNum,
        bool rightChip,
        string rb,
        string rr, bool rightEquip)
    {
        // The reward names are passed as empty strings, so the card shows no reward names.
        rewards.setRewardInfo(leftIcon, leftNum, string.Empty, leftChip, lb, lr, leftEquip, middleIcon, middleNum, string.Empty, middleChip, mb, mr, middleEquip, rightIcon, rightNum, string.Empty, rightChip, rb, rr, rightEquip);
    }
}
