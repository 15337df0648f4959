using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Replay of a homeland occupation fight. The reply fills the names, both lineups of three pets
	/// (the HomelandFightItem slots under the root, own pets first) and the list of hits, which the
	/// HomelandFight view then plays in order, and the name of who attacks first; the winner's name
	/// shows once the last hit is played.
	/// </summary>
	class HomelandFightFrame : GUIFrame
	{
		public class FightInfo
		{
			public int attackId;
			public int attackBlood;
			public int defenseId;
			public int defenseBlood;
			public int hurt;
			public bool isCritical;
			public bool isDodge;
			public bool isSelf;		//the attacker is one of the player's pets
		}
		
		public static HomelandFightFrame Instance = null;
		
		public List<FightInfo> fightInfos = new List<FightInfo>();
		private long winnerId = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<HomelandFightFrame>("HomelandFight");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HomelandFight", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("HomelandFight_Close", HomelandFight_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("HomelandFight_Close");
		}
		
		private void HomelandFight_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("HomelandFight");
			UnRegister();
		}
		
		private UILabel GetLabel(string name)
		{
			return Root.transform.FindChild("Camera/Panel/" + name).GetComponent<UILabel>();
		}
		
		public void setMyName()
		{
			GetLabel("myName").text = App.game.localUserData.Nickname;
		}
		
		public void setEnemyName(string name)
		{
			GetLabel("enemyName").text = name;
		}
		
		// id is a role id: the player's own or the enemy's.
		private string NameOf(long id)
		{
			return id == App.game.localUserData.UserID ? App.game.localUserData.Nickname : GetLabel("enemyName").text;
		}
		
		public void setFirst(long id)
		{
			GetLabel("first").text = NameOf(id);
		}
		
		public void setWinner(long id)
		{
			winnerId = id;
		}
		
		public void ShowWinner()
		{
			GetLabel("winner").text = NameOf(winnerId);
		}
		
		/// <summary>
		/// Puts pet petId in slot index of its side.
		/// </summary>
		public void setPetInfo(bool isMine, int index, int petId, int quality)
		{
			List<HomelandFightItem> side = new List<HomelandFightItem>();
			foreach (HomelandFightItem slot in Root.GetComponentsInChildren<HomelandFightItem>(true))
			{
				if (slot.isMyPet == isMine)
				{
					side.Add(slot);
				}
			}
			HomelandFightItem item = side[index];
			item.setMyPetItemInfo(petId, CommonTools.getPetIcon(petId), CommonTools.getPetQuality(petId, quality), CommonTools.getPetName(petId, quality));
			
			// The first hit on either pet tells its full health.
			foreach (FightInfo info in fightInfos)
			{
				if (info.isSelf == isMine && info.attackId == petId)
				{
					item.setMaxBlood(info.attackBlood);
				}
				if (info.isSelf != isMine && info.defenseId == petId)
				{
					item.setMaxBlood(info.defenseBlood);
				}
			}
		}
		
		public void addFightInfo(int attackId, int attackBlood, int defenseId, int defenseBlood, int hurt, bool isDouble, bool isLose, int round, bool isSelf)
		{
			FightInfo info = new FightInfo();
			info.attackId = attackId;
			info.attackBlood = attackBlood;
			info.defenseId = defenseId;
			info.defenseBlood = defenseBlood;
			info.hurt = hurt;
			info.isCritical = isDouble;
			info.isDodge = isLose;
			info.isSelf = isSelf;
			fightInfos.Add(info);
		}

	}
}
