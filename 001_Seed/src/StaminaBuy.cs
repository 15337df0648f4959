using UnityEngine;

/// <summary>
/// Buying stamina: the price, the amount and the buys left, or, with none left, the VIP limits.
/// </summary>
public class StaminaBuy : MonoBehaviour
{
    public static StaminaBuy Instance = null;

    public GameObject buyObj;
    public GameObject vipObj;
    public UILabel coinLab;
    public UILabel staminaLab;
    public UILabel num;
    public UILabel desc;
    public UILabel desc2;
    public UILabel instruction;
    public UILabel limitLab;
    public GameObject VipAddObj;
    public UILabel nextVipLab;
    public UILabel nextLimitLab;

    void Awake()
    {
        Instance = this;
    }

    public void ShowVip(bool show)
    {
        vipObj.SetActive(show);
        buyObj.SetActive(!show);
    }
}
