using UnityEngine;

/// <summary>
/// A wanted rank tier with its rewards.
/// </summary>
public class WantedRewardGroup : MonoBehaviour
{
	public UILabel title;
	public UILabel ranklabel;
	public WantedRewardItem[] items = new WantedRewardItem[5];
}
