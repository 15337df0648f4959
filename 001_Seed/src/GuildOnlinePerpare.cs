using UnityEngine;

/// <summary>
/// The score board shown while the online guild battle runs.
/// </summary>
public class GuildOnlinePerpare : MonoBehaviour
{
	public static GuildOnlinePerpare Instance = null;

	public UILabel Label_MyRank;
	public UILabel Label_MyKill;
	public UILabel Label_MyScore;
	public UILabel Label_MyPower;
	public UILabel Label_TeamName;
	public UILabel Label_TeamScore;
	public UILabel Label_RivalName;
	public UILabel Label_RivalScore;
	public Transform Trans_TopLine2_2;
	public UILabel Label_TopLine2_2Notice;
	public UILabel Label_BottomNotice;
	public UILabel Label_Time;

	void Awake()
	{
		Instance = this;
	}
}
