/*
 * Plain data holders passed to the row components' SetInfo methods. The string fields default to
 * empty because those methods compare them with string.Empty, and an empty value hides the related
 * widget.
 */
using UnityEngine;

public class FriendsKrUIInfo {

	public class GameFriendItem{
		public string vip = string.Empty;
		public string headIcon = string.Empty;
		public string name = string.Empty;
		public string lv = string.Empty;
		public string bg = string.Empty;
		public string fight = string.Empty;
		/// <summary>
		/// This text shows only when the row's button group is hidden.
		/// </summary>
		public string notOlTime = string.Empty;
		public bool showButton;
		public long roleId;
	}

	public class KakaoFriendItem{
		public string kakaoId = string.Empty;
		public bool sameServer;
		public string bg = string.Empty;
		public string vip = string.Empty;
		public bool canAddGameFriend;
		public string headIcon = string.Empty;
		public string roleName = string.Empty;
		public string kakaoName = string.Empty;
		public string lv = string.Empty;
		public string olState = string.Empty;
		public Texture kakaoIcon;
		public bool canGetGift;
		public string giveGiftCountdownTime = string.Empty;
		public long roleId;
	}

	public class KakaoItem{
		public Texture icon;
		public string kakaoId = string.Empty;
		public string name = string.Empty;
		/// <summary>
		/// This starts true, so a new contact shows its apply control until it is set otherwise.
		/// </summary>
		public bool canApply = true;
	}

	public class ApplyKakaoReward{
		public string name = string.Empty;
		public int needNumb;
		public int index;
		public bool canGet;
		public bool geted;
	}

}
