/*
 * Shows a three-slot reward panel (left, middle and right), each slot a CounterpartRewardItem
 * filled the same way, along with a title, a tips label and a reward effect. CounterpartCustomItem
 * also uses it through its rewards field to show and gray a card's rewards.
 */
using System.Timers;
using UnityEngine;

public class CounterpartReward : MonoBehaviour
{
    /// <summary>
    /// Set by Awake, so it points at the last instance to wake, which may be one embedded in a
    /// stage card.
    /// </summary>
    public static CounterpartReward Instance = null;

    public UILabel titleLab;

    public CounterpartRewardItem leftReward;
    public CounterpartRewardItem middleReward;
    public CounterpartRewardItem rightReward;

    public GUIModel guiModel;
    public UILabel tips;
    public GameObject rewardEffect;

    void Awake()
    {
        Instance = this;
    }

    public void setRewardInfo(string leftIcon,
        string leftNum,
        string leftName,
        bool leftChip,
        string leftBg,
        string leftRare,
        bool leftEquip,
        string middleIcon,
        string middleNum,
        string middleName,
        bool middleChip,
        string middleBg,
        string middleRare,
        bool middleEquip,
        string rightIcon,
        string rightNum,
        string rightName,
        bool rightChip,
        string rightBg,
        string rightRare,
        bool rightEquip)
    {
        // Each slot gets its icon, count, name, chip flag, background and rarity in the same
        // order. The rarity icon is hidden when the rarity is empty or the item is not equipment.
        leftReward.setIcon(leftIcon);
        leftReward.setNum(leftNum);
        leftReward.setName(leftName);
        leftReward.setChip(leftChip);
        leftReward.SetBg(leftBg);
        leftReward.SetRare(leftRare, leftEquip);

        middleReward.setIcon(middleIcon);
        middleReward.setNum(middleNum);
        middleReward.setName(middleName);
        middleReward.setChip(middleChip);
        middleReward.SetBg(middleBg);
        middleReward.SetRare(middleRare, middleEquip);

        rightReward.setIcon(rightIcon);
        rightReward.setNum(rightNum);
        rightReward.setName(rightName);
        rightReward.setChip(rightChip);
        rightReward.SetBg(rightBg);
        rightReward.SetRare(rightRare, rightEquip);
    }


    public void SetTitle(string title)
    {
        this.titleLab.text = title;
    }

    public void setEffectActive(bool active, string text)
    {
        // UpCount on the model is reset to 0 before the effect is switched, as ConstellationTag
        // does when a tag is selected.
        this.guiModel.UpCount = 0;

        this.rewardEffect.SetActive(active);

        this.tips.text = text;

    }

    /// <summary>
    /// Grays all three slots. Nothing in this class restores their colors.
    /// </summary>
    public void SetRewardGray()
    {
        leftReward.SetRewardGray();
        middleReward.SetRewardGray();
        rightReward.SetRewardGray();
    }
}
