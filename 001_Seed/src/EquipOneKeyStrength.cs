using UnityEngine;

/// <summary>
/// Strengthening a gear at once: the costs and the rank before and after.
/// </summary>
public class EquipOneKeyStrength : MonoBehaviour
{
    public static EquipOneKeyStrength Instance = null;

    public UILabel CoinLab;
    public UILabel ResLab;
    public UILabel Res1Lab;
    public UILabel CurRankLab;
    public UILabel NextRankLab;

    void Awake()
    {
        Instance = this;
    }
}
