using UnityEngine;

/// <summary>
/// The reward tiers of the exceed-limit boss.
/// </summary>
public class ExceedLimitReward : MonoBehaviour
{
    public static ExceedLimitReward Instance = null;

    public ExceedLimitRewardItems exceedLimitRewardItems;

    void Awake()
    {
        Instance = this;
    }
}
