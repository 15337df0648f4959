using UnityEngine;

/// <summary>
/// Buying stamina for a team activity.
/// </summary>
public class TeamStaminaBuy : MonoBehaviour
{
    public static TeamStaminaBuy Instance = null;

    public UILabel describeLabel;

    void Awake()
    {
        Instance = this;
    }

    public void SetDescribeLabel(string text)
    {
        describeLabel.text = text;
    }
}
