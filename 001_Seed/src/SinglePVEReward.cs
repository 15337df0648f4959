using UnityEngine;

/// <summary>
/// The reward pick after a single PVE stage: a CounterpartThroughReward whose three rewards
/// (0 left, 1 middle, 2 right) are added one at a time, plus the first-clear mark.
/// </summary>
public class SinglePVEReward : CounterpartThroughReward
{
    public static new SinglePVEReward Instance = null;

    public GameObject firstReward;

    private int[] ids = new int[3];

    void Awake()
    {
        Instance = this;
    }

    public void addRewardInfo(int index, int id, string icon, int num, string name, bool chip, string bg, string rare, bool isEquip)
    {
        CounterpartRewardItem item = index == 0 ? rewards.leftReward : index == 1 ? rewards.middleReward : rewards.rightReward;
        item.setIcon(icon);
        item.setNum(num.ToString());
        item.setName(name);
        item.setChip(chip);
        item.SetBg(bg);
        item.SetRare(rare, isEquip);
        ids[index] = id;
    }

    public void showRewards()
    {
        setRewardID(ids[0], ids[1], ids[2]);
        rewards.gameObject.SetActive(true);
    }

    public void setFirstRewardActive(bool active)
    {
        firstReward.SetActive(active);
    }

    /// <summary>
    /// A role that was asked to be a friend loses its add button.
    /// </summary>
    public void hasInviteTargetRole(long roleId)
    {
        foreach (CounterpartRoleItem role in roles)
        {
            if (role.targetRoleID == roleId)
            {
                role.setButtonAddFriendActive(false);
            }
        }
    }
}
