using UnityEngine;

/// <summary>
/// The status popup of a member of the own guild; Recover puts it away.
/// </summary>
public class GuildBattleStatus : MonoBehaviour
{
	public static GuildBattleStatus Instance = null;

	public UILabel NameLab;
	public UILabel ScoreLab;
	public UILabel ProgressLab;

	void Awake()
	{
		Instance = this;
	}

	public void Recover()
	{
		transform.localScale = Vector3.zero;
	}
}
