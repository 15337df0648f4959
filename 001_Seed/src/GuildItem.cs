using UnityEngine;

/// <summary>
/// A guild row. The apply button's tag is the guild id; once applied, the sent label shows
/// instead.
/// </summary>
public class GuildItem : MonoBehaviour
{
	public long netId;
	public UILabel guildname;
	public UILabel lvl;
	public UILabel people;
	public UILabel desc;
	public NGUIButtonEvent evt;
	public UILabel sendlabel;
}
