using UnityEngine;

/// <summary>
/// The effect shown when a boss appears, with its name.
/// </summary>
public class EffectBossBorn : MonoBehaviour
{
	public static EffectBossBorn Instance = null;

	public UILabel BossName;

	void Awake()
	{
		Instance = this;
	}
}
