/*
 * Holds the guild contribution labels plus a singleton set in Awake; timeLab is the only label
 * this class writes.
 */
using UnityEngine;

public class MyGuildContribute : MonoBehaviour {

	public static MyGuildContribute Instance = null;

	public UILabel goldLab;
	public UILabel diamondLab;
	public UILabel tokenLab;

	public UILabel timeLab;

	public UILabel goldNumbLab;
	public UILabel getContByGoldLab;

	public UILabel diamondNumbLab;
	public UILabel getContByDiamondLab;

	public UILabel tokenNumbLab;
	public UILabel getContByTokenLab;


	public UILabel guildLevel;
	public UILabel guildMoney;

	public UILabel contributeLab;
	public UILabel contributesLab;

	public void SetTime(int conTime, int conTimeMax)
	{
		// Shows remaining over maximum, so conTime 2 with a maximum of 5 displays "3/5".
		timeLab.text = (conTimeMax - conTime)+"/"+conTimeMax;
	}

	void Awake () 
	{
		Instance = this;
	}
}
