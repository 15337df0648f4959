using UnityEngine;

/// <summary>
/// The skill screen.
/// </summary>
public class Skill : MonoBehaviour
{
	public static Skill Instance = null;

	public SkillRuneItems runeItems;

	void Awake()
	{
		Instance = this;
	}
}
