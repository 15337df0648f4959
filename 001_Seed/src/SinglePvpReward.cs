using UnityEngine;

/// <summary>
/// The rewards of every league.
/// </summary>
public class SinglePvpReward : MonoBehaviour
{
	public static SinglePvpReward Instance = null;

	public SinglePvpRewardItems singlePvpRewardItems;

	void Awake()
	{
		Instance = this;
	}
}
