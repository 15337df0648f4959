using UnityEngine;

/// <summary>
/// The boss-fight revive dialog; while it exists no auto revive is sent.
/// </summary>
public class BossRevive : MonoBehaviour
{
	public static BossRevive Instance = null;

	void Awake()
	{
		Instance = this;
	}
}
