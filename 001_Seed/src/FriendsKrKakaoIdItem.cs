/*
 * Fills one invitable contact row with its texture and name, tags the apply button with kakaoId,
 * and toggles between the apply control and the applied marker according to canApply.
 */
using UnityEngine;

public class FriendsKrKakaoIdItem : MonoBehaviour {

	public string kakaoId = string.Empty;
	public DynamicTexture iconDy;
	public UILabel nameLab;
	public Transform applyTra;
	public Transform applyedTra;
	public NGUIButtonEvent applyButtonEvent;

	public void SetInfo(FriendsKrUIInfo.KakaoItem info)
	{
		kakaoId = info.kakaoId;
		iconDy.SetTexture(info.icon);
		nameLab.text = info.name;
		SetState(info.canApply);
		applyButtonEvent.Tag = kakaoId;
	}

	public void SetState(bool canApply)
	{
		if(canApply){
			applyTra.localScale = Vector3.one;
			applyedTra.localScale = Vector3.zero;
		}else{
			applyTra.localScale = Vector3.zero;
			applyedTra.localScale = Vector3.one;
		}
	}

}
