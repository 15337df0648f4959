using UnityEngine;

/// <summary>
/// The rewards of the wanted ranks: the player's tier (group 0) and the top tiers.
/// </summary>
public class WantedReward : MonoBehaviour
{
    public static WantedReward Instance = null;

    public UILabel label1;
    public Transform OffsetTrans;
    public Transform RewardTrans;
    public UIPanelController uiPanelController;
    public WantedRewardGroup[] groups = new WantedRewardGroup[11];

    void Awake()
    {
        Instance = this;
    }

    public WantedRewardGroup GetItemByIndex(int index)
    {
        return index < groups.Length ? groups[index] : null;
    }
}
