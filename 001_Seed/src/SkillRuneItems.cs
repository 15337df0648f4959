using UnityEngine;

/// <summary>
/// The runes of the skill screen with the count of rune items owned.
/// </summary>
public class SkillRuneItems : MonoBehaviour
{
	public UILabel costLab;
}
