/*
 * Fills one reward row from an ApplyKakaoReward, showing one of three states by scaling exactly
 * one transform to one and the others to zero, and tags the claim button with the reward index.
 */
using UnityEngine;

public class FriendsKrApplyRewardItem : MonoBehaviour {

	public int needNumb;
	public int index;
	public Transform canGetTra;
	public Transform cantGetTra;
	public Transform getedTra;
	public UILabel[] nameLab = new UILabel[3];
	public NGUIButtonEvent getButtonEvent;

	public void SetInfo(FriendsKrUIInfo.ApplyKakaoReward info)
	{
		needNumb = info.needNumb;
		index = info.index;
		// canGet is checked before geted, so a record with both flags set shows the claimable
		// state.
		if(info.canGet){
			SetState(0);
		}else if(info.geted){
			SetState(2);
		}else{
			SetState(1);
		}
		for(int i=0;i<nameLab.Length;i++){
			nameLab[i].text = info.name;
		}
		getButtonEvent.Tag = info.index.ToString();
	}

	//0: can; 1: can't; 2: geted
	public void SetState(int state)
	{
		//can
		if(state == 0){
			canGetTra.localScale = Vector3.one;
			cantGetTra.localScale = Vector3.zero;
			getedTra.localScale = Vector3.zero;
		}else if(state == 1){
			canGetTra.localScale = Vector3.zero;
			cantGetTra.localScale = Vector3.one;
			getedTra.localScale = Vector3.zero;
		}else if(state == 2){
			canGetTra.localScale = Vector3.zero;
			cantGetTra.localScale = Vector3.zero;
			getedTra.localScale = Vector3.one;
		}else{
		}
	}

}
