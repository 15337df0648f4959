using UnityEngine;

/// <summary>
/// A hint dialog of the exceed-limit boss.
/// </summary>
public class ExceedLimitHint : MonoBehaviour
{
    public static ExceedLimitHint Instance = null;

    public UILabel label1;

    void Awake()
    {
        Instance = this;
    }
}
