using UnityEngine;

/// <summary>
/// A player's card in the wanted report.
/// </summary>
public class WantedReportItem : MonoBehaviour
{
	public UISprite HeadIcon;
	public UILabel NickName;
	public Transform VipTrans;
	public UILabel Rank;
	public UILabel Rank2;
	public UILabel RankChange;
	public UISprite Icon;
	public UISprite Icon2;
	public UILabel prop1;
	public UILabel prop2;
}
