/*
 * One row in the member or apply list. SetInfo writes the display labels and keeps integer copies
 * of the sortable fields, which the owning list's Rank copies into rankValue. Labels and buttons a
 * row lacks are skipped by null checks. Buttons are tagged with roleId, and drags scroll whichever
 * list isMember selects.
 */
using UnityEngine;

public class MyGuildManagerPlayer : MonoBehaviour {

	/// <summary>
	/// Sort key written by the owning list's Rank before each sort.
	/// </summary>
	[HideInInspector]
	public int rankValue;

	public UILabel 	nameLab;

	public UILabel 	levelLab;
	[HideInInspector]
	public int level;
	
	public UILabel 	careerLab;
	[HideInInspector]
	public int career;

	public UILabel 	fightLab;
	[HideInInspector]
	public int fight;

	public UILabel 	statusLab;
	[HideInInspector]
	public int status;

	public UILabel 	contributionLab;
	[HideInInspector]
	public int contribution;

	public UILabel 	contributionsLab;
	[HideInInspector]
	public int contributions;

	public UILabel 	lastTimeLab;
	[HideInInspector]
	public int lastTime;

	public Transform	bgTra;
	public Transform	bgNotOnlineTra;

	public NGUIButtonEvent buttonEvent; 
	public NGUIButtonEvent passButton; 
	public NGUIButtonEvent refuseButton; 

	public int			roleId;
	/// <summary>
	/// Defaults to false, so a row drags the apply list unless set to true.
	/// </summary>
	public bool 		isMember = false;

	public void SetInfo(MyGuildUIInfo.Player data)
	{
		nameLab.text = data.name;

		levelLab.text = data.level +"";
		level = data.level;
		
		careerLab.text = data.career;
		// The label shows the career text, while the sort key is the numeric career id.
		career = data.careerId;
		
		fightLab.text = data.fight+"";
		fight = data.fight;

		if (statusLab != null) {
			statusLab.text = data.status + "";
			status = data.statusId;
		}
		if (contributionLab != null) {
			contributionLab.text = data.contribution + "";
			contribution = data.contribution;
		}
		if (contributionsLab != null) {
			contributionsLab.text = data.contributions + "";
			contributions = data.contributions;
		}

		if (lastTimeLab != null) {
			lastTimeLab.text = data.lastTimeStr;
			lastTime = data.lastTime;
			// A lastTime of zero or less shows bgTra; a positive value shows bgNotOnlineTra.
			if (data.lastTime <= 0) {
				bgTra.localScale = Vector3.one;
				bgNotOnlineTra.localScale = Vector3.zero;
			}else{
				bgTra.localScale = Vector3.zero;
				bgNotOnlineTra.localScale = Vector3.one;
			}
		}

		roleId  = data.roleId;

		if (buttonEvent!=null) {
			buttonEvent.Tag = data.roleId+"";
		}
		if (passButton != null) {
			passButton.Tag = data.roleId+"";
			// The pass and refuse buttons appear only when canEdit is true; otherwise they are
			// hidden by zero scale.
			if (data.canEdit) {
				passButton.transform.localScale = Vector3.one;
			}else{
				passButton.transform.localScale = Vector3.zero;
			}
		}
		if (refuseButton != null) {
			refuseButton.Tag = data.roleId+"";
			if (data.canEdit) {
				refuseButton.transform.localScale = Vector3.one;
			}else{
				refuseButton.transform.localScale = Vector3.zero;
			}
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		if (isMember) {
			MyGuildManage.Instance.member.panelCol.OnDrag (delta);
		} else {
			MyGuildManage.Instance.apply.panelCol.OnDrag (delta);
		}
	}

}
