using UnityEngine;

/// <summary>
/// The effect after a top-up, with the two amounts.
/// </summary>
public class RechargeEffect : MonoBehaviour
{
    public static RechargeEffect Instance = null;

    public UILabel valLab;
    public UILabel val2Lab;

    void Awake()
    {
        Instance = this;
    }

    public void SetVal(int val, int val2)
    {
        valLab.text = val.ToString();
        val2Lab.text = val2.ToString();
    }
}
