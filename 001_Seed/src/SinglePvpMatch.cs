using UnityEngine;

/// <summary>
/// Matching for a single PVP fight: the time so far and the average.
/// </summary>
public class SinglePvpMatch : MonoBehaviour
{
	public static SinglePvpMatch Instance = null;

	public UILabel MatchTime;
	public UILabel AverageTime;

	void Awake()
	{
		Instance = this;
	}
}
