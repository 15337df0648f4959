using UnityEngine;

/// <summary>
/// The challenge popup of the guild battle; Recover puts it away.
/// </summary>
public class GuildBattleChallenge : MonoBehaviour
{
	public static GuildBattleChallenge Instance = null;

	void Awake()
	{
		Instance = this;
	}

	public void Recover()
	{
		transform.localScale = Vector3.zero;
	}
}
