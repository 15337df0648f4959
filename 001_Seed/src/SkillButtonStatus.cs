/// <summary>
/// The state of a skill in JinglingSkill: it cannot be chosen, can be chosen, or is the chosen one.
/// </summary>
public enum SkillButtonStatus
{
	Cant,
	Select,
	Config,
}
