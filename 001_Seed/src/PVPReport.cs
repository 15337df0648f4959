/*
 * Shows the match result: IsWin shrinks away whichever title does not apply, and setting
 * PrivateReward either collapses the reward row or writes the text into its child named "label".
 */
using UnityEngine;

public class PVPReport : MonoBehaviour 
{
	public Transform TitleWin;
	public Transform TitleLose;
	public Transform Reward;

	public PVPReportTeam[] pvpteams = new PVPReportTeam[2];

	public static PVPReport Instance = null;
	public void IsWin(bool isWin)
	{
		if(isWin)
			TitleLose.localScale = Vector3.zero;
		else
			TitleWin.localScale = Vector3.zero;
	}

	public string PrivateReward{set{
			if(string.IsNullOrEmpty(value)){
				Reward.localScale = Vector3.zero;
			}else{
				Reward.FindChild("label").GetComponent<UILabel>().text = value;
			}
		}}
	void Awake()
	{
		Instance = this;
	}
}
