using UnityEngine;

/// <summary>
/// The custom team list with the entries left today.
/// </summary>
public class TeamCustomList : MonoBehaviour
{
	public static TeamCustomList Instance = null;

	public UILabel remainTimes;

	void Awake()
	{
		Instance = this;
	}

	public void SetRemainTimes(int times)
	{
		remainTimes.text = times.ToString();
	}
}
