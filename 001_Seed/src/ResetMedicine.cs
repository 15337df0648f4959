using UnityEngine;

/// <summary>
/// Resetting the potion cooldown: the cooldown left, the price and the auto-buy check.
/// </summary>
public class ResetMedicine : MonoBehaviour
{
    public static ResetMedicine Instance = null;

    public UILabel Title1;
    public UILabel Title2;
    public CheckBtnEvent Check;

    void Awake()
    {
        Instance = this;
    }
}
