/*
 * Holds the widget references for one player card, which Lottery.AddPlayer fills in.
 */
using UnityEngine;

public class LotteryPlayerItem : MonoBehaviour {
	public UISprite Icon;
	public UILabel Name;
	public UILabel Damage;
	public UILabel WarPoint;
	public UILabel Exp;
	public Transform Trans_WarPoint;
	public Transform Trans_Exp;
}
