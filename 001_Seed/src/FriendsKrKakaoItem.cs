/*
 * Fills one contact-friend row from a KakaoFriendItem. The contact part (icon, names, online state
 * and add control) is always set. The in-game part is set only for a friend on the same server;
 * otherwise SetInfo returns after showing the other-server marker, leaving the vip, name, level,
 * gift states and button tags as they were. The gift buttons carry kakaoId and the add button
 * carries roleId.
 */
using UnityEngine;

public class FriendsKrKakaoItem : MonoBehaviour {

	public string kakaoId = string.Empty;
	public UILabel[] kakaoNameLab = new UILabel[2];
	public long roleId;
	public UISprite bgSpr;
	public UISprite vipSpr;
	public UISprite headIconSpr;
	public Transform addTra;
	public DynamicTexture kakaoIconDy;
	public Transform ssTra;
	public Transform nssTra;
	public UILabel nameLab;
	public UILabel lvLab;
	public UILabel olStateLab;
	public UILabel giveTimeLab;
	public Transform giveTra;
	public Transform canGetTra;
	public Transform cantGetTra;
	public NGUIButtonEvent giveButtonEvent;
	public NGUIButtonEvent getButtonEvent;
	public NGUIButtonEvent addButtonEvent;

	public void SetInfo(FriendsKrUIInfo.KakaoFriendItem info)
	{
		roleId = info.roleId;
		kakaoId = info.kakaoId;
		bgSpr.spriteName = info.bg;
		headIconSpr.spriteName = info.headIcon;
		if(info.canAddGameFriend){
			addTra.localScale = Vector3.one;
		}else{
			addTra.localScale = Vector3.zero;
		}
		kakaoIconDy.SetTexture(info.kakaoIcon);
		// Every label in kakaoNameLab gets the same name, so the array length only sets how many
		// places show it.
		for(int i=0;i<kakaoNameLab.Length;i++){
			kakaoNameLab[i].text = info.kakaoName;
		}
		olStateLab.text = info.olState;
		if(info.sameServer){
			ssTra.localScale = Vector3.one;
			nssTra.localScale = Vector3.zero;
		}else{
			ssTra.localScale = Vector3.zero;
			nssTra.localScale = Vector3.one;
			return;
		}
		if(info.vip.CompareTo(string.Empty) != 0){
			vipSpr.transform.localScale = Vector3.one;
			vipSpr.spriteName = info.vip;
		}else{
			vipSpr.transform.localScale = Vector3.zero;
		}
		nameLab.text = info.roleName;
		lvLab.text = info.lv;
		SetGiveGiftState(info.giveGiftCountdownTime);
		SetGetGiftState(info.canGetGift);
		giveButtonEvent.Tag = kakaoId.ToString();
		getButtonEvent.Tag = kakaoId.ToString();
		addButtonEvent.Tag = roleId.ToString();
	}

	public void SetGetGiftState(bool canGet)
	{
		if(canGet){
			canGetTra.localScale = Vector3.one;
			cantGetTra.localScale = Vector3.zero;
		}else{
			canGetTra.localScale = Vector3.zero;
			cantGetTra.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// An empty time shows the give control; any other string is shown as the label text in place
	/// of the control.
	/// </summary>
	public void SetGiveGiftState(string time)
	{
		if(time.CompareTo(string.Empty) == 0){
			giveTimeLab.transform.localScale = Vector3.zero;
			giveTra.localScale = Vector3.one;
		}else{
			giveTimeLab.transform.localScale = Vector3.one;
			giveTra.localScale = Vector3.zero;
			giveTimeLab.text = time;
		}
	}

	public void SetAddKakaoFriend()
	{

	}

}
