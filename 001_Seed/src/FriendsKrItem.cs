/*
 * Fills one player row from a GameFriendItem and tags its buttons with the role id, so click
 * handlers can tell which player was chosen. Optional widgets (background, fight label, button
 * group, offline label, and the pass, refuse and add buttons) are null-checked, so rows without
 * them still fill. The action buttons and the offline-time label share one slot and show
 * alternately. Drags are forwarded to the friend or the application panel of FriendsKr.Instance,
 * depending on isFriend.
 */
using UnityEngine;

public class FriendsKrItem : MonoBehaviour {

	public long roleId;
	public bool isFriend = true;
	public UISprite vipSpr;
	public UISprite headIconSpr;
	public UILabel nameLab;
	public UILabel lvLab;
	public UISprite bgSpr;
	public UILabel fightLab;
	public UILabel notOlTimeLab;
	public Transform buttonTra;
	public NGUIButtonEvent passButtonEvent;
	public NGUIButtonEvent refuseButtonEvent;
	public NGUIButtonEvent addButtonEvent;
	public NGUIButtonEvent playerButtonEvent;
	public NGUIButtonEvent playerHeadButtonEvent;

	public void SetInfo(FriendsKrUIInfo.GameFriendItem info)
	{
		roleId = info.roleId;
		if(info.vip.CompareTo(string.Empty) == 0){
			vipSpr.transform.localScale = Vector3.zero;
		}else{
			vipSpr.transform.localScale = Vector3.one;
			vipSpr.spriteName = info.vip;
		}
		headIconSpr.spriteName = info.headIcon;
		nameLab.text = info.name;
		lvLab.text = info.lv;
		if(bgSpr != null && info.bg.CompareTo(string.Empty) != 0){
			bgSpr.spriteName = info.bg;
		}
		if(fightLab != null){
			fightLab.text = info.fight;
		}
		if(buttonTra != null){
			if(info.showButton){
				buttonTra.localScale = Vector3.one;
			}else{
				buttonTra.localScale = Vector3.zero;
			}
		}
		if(notOlTimeLab != null){
			if(info.notOlTime.CompareTo(string.Empty) == 0){
				notOlTimeLab.transform.localScale = Vector3.zero;
			}else{
				if(buttonTra != null){
					// With the buttons present and shown, a non-empty offline time stays hidden;
					// without a button group, its visibility is left as it was.
					if(info.showButton){
						notOlTimeLab.transform.localScale = Vector3.zero;
					}else{
						notOlTimeLab.transform.localScale = Vector3.one;
					}
				}
				notOlTimeLab.text = info.notOlTime;
			}
		}
		if(passButtonEvent != null)
		{passButtonEvent.Tag = roleId.ToString();}
		if(refuseButtonEvent != null)
		{refuseButtonEvent.Tag = roleId.ToString();}
		if(addButtonEvent != null)
		{addButtonEvent.Tag = roleId.ToString();}
		playerButtonEvent.Tag = roleId.ToString();
		playerHeadButtonEvent.Tag = roleId.ToString();
	}

	private void OnDrag(Vector2 delta)
	{
		if(isFriend){
			FriendsKr.Instance.gfPanelCol.OnDrag(delta);
		}else{
			FriendsKr.Instance.agfPanelCol.OnDrag(delta);
		}
	}

	/// <summary>
	/// Unlike SetInfo, this assumes buttonTra and notOlTimeLab are both assigned; hiding the
	/// buttons reveals the offline label only when it has text.
	/// </summary>
	public void SetButtonState(bool isShow)
	{
		if(isShow){
			buttonTra.localScale = Vector3.one;
			notOlTimeLab.transform.localScale = Vector3.zero;
		}else{
			buttonTra.localScale = Vector3.zero;
			if(notOlTimeLab.text.CompareTo(string.Empty) != 0){
				notOlTimeLab.transform.localScale = Vector3.one;
			}else{
				notOlTimeLab.transform.localScale = Vector3.zero;
			}
		}
	}

}
