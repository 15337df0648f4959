using UnityEngine;

/// <summary>
/// The rankings with a tab per ranking.
/// </summary>
public class RankingUI : MonoBehaviour
{
    public static RankingUI Instance = null;

    public UITapGroup uiTapGroup;

    void Awake()
    {
        Instance = this;
    }
}
