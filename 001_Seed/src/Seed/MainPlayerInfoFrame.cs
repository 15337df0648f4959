/*
 * Drives the main player HUD. Every frame it copies the local user's portrait, HP, experience,
 * combat power, level, coins, diamonds, VIP level and stamina into the MainPlayerInfo view. HUD
 * button events are routed to server requests or to other frames. Start reads the stamina cap from
 * config and adjusts the HUD for the current scene state. Update also runs a countdown that
 * requests stamina again when it expires. Stamina listeners registered here are called on each
 * stamina update and are dropped on Start and when events are unregistered.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
	internal class MainPlayerInfoFrame : GUIFrame
	{
		/// <summary>
		/// Listener signature; it receives the stamina just pushed to the view and the cap read
		/// from config.
		/// </summary>
		public delegate void StaminaChangeEvent(int curStamina, int totalStamina);
		/// <summary>
		/// Set when the GUI manager calls RegisterEvents and cleared in UnRegisteEvents, so it is
		/// null while the frame's events are not registered.
		/// </summary>
		public static MainPlayerInfoFrame Instance = null;

		/// <summary>
		/// Seconds left until the next stamina request; any negative value means no countdown is
		/// running. Update drives it.
		/// </summary>
		public float recoverTime = -1;
		/// <summary>
		/// Stamina cap; it stays -1 until Start parses profile_stamina_max from config.
		/// </summary>
		public int mTotalEnergy = -1;

		/// <summary>
		/// Invoked in order by setStamina; RegisterStaminaChange keeps it free of duplicates.
		/// </summary>
		private List<StaminaChangeEvent> staminaChangeEventList = new List<StaminaChangeEvent>();

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<MainPlayerInfoFrame>("MainPlayerInfo");
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("MainPlayerInfo", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("MainCityInfo_Vipinfo", MainCityInfo_Vipinfo);
			App.game.guiMgr.RegisterEvent("MainCityInfo_Recharge", MainCityInfo_Recharge);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_Head", MainPlayerInfo_Head);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_Delete", MainPlayerInfo_Delete);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_AddStamina", MainPlayerInfo_AddStamina);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_AddMoney", MainPlayerInfo_AddMoney);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_Pet", MainPlayerInfo_Pet);
			App.game.guiMgr.RegisterEvent("MainPlayerInfo_LuckyCat", MainPlayerInfo_LuckyCat);
            App.game.guiMgr.RegisterEvent("MainPlayerInfo_Stronger", MainPlayerInfo_Stronger);
		}

        private void MainPlayerInfo_Stronger(string msg)
        {
            IWantStrongerFrame.Register(true);
        }

		public override void UnRegisteEvents()
		{
			// Listeners belong to this frame's lifetime, so they are dropped before the instance
			// is cleared.
			staminaChangeEventList.Clear();
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("MainCityInfo_Vipinfo");
			App.game.guiMgr.UnRegisterEvent("MainCityInfo_Recharge");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_Head");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_Delete");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_AddStamina");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_AddMoney");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_Pet");
			App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_LuckyCat");
            App.game.guiMgr.UnRegisterEvent("MainPlayerInfo_Stronger");
		}

		public override void Start()
		{
			base.Start();
			// Any listener registered before Start runs is discarded here.
			staminaChangeEventList.Clear();
			mTotalEnergy = int.Parse(SysDef.GetConfig("profile_stamina_max"));
			// In the NPC scene the MP bar is shown full and current stamina is requested. In the
			// combat-type scene states listed below, the information panel is hidden instead.
			if (App.game.sceneMgr.State is NpcSceneState)
			{
				setMP(1f);
				MsgProfile.SendGetStamina();
				MainPlayerInfo.Instance.BattleInfo.localScale = UnityEngine.Vector3.zero;
				if (App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("role_i_powerful")))
				{
					MainPlayerInfo.Instance.StrongerTra.localScale = UnityEngine.Vector3.zero;
				}
				else
				{
					MainPlayerInfo.Instance.StrongerTra.localScale = UnityEngine.Vector3.zero;
				}
			}
			else if (App.game.sceneMgr.State is BattleSceneState || App.game.sceneMgr.State is SamsaraSceneState || App.game.sceneMgr.State is BossSceneState || App.game.sceneMgr.State is ExceedLimitSceneState)
			{
				MainPlayerInfo.Instance.Information.localScale = UnityEngine.Vector3.zero;
			}
		}

		public override void Update()
		{
			base.Update();
			UpdateValue();
			// Example: with recoverTime 0.05 and a 0.1 s frame it drops to -0.05, is reset to -1,
			// and exactly one stamina request goes out. The countdown then stays idle until
			// something sets it non-negative again.
			if (recoverTime >= 0)
			{
				recoverTime -= UnityEngine.Time.deltaTime;
				if (recoverTime <= 0f)
				{
					recoverTime = -1f;
					MsgProfile.SendGetStamina();
				}
			}
		}

		/// <summary>
		/// Called every frame from Update, so the view keeps mirroring localUserData and stamina
		/// listeners fire once per frame.
		/// </summary>
		public void UpdateValue()
		{
			setIcon();
			// HP is only refreshed once actor data exists; otherwise the bar keeps its last value.
			if(App.game.localUserData.actorData!=null)
			    setHP(App.game.localUserData.actorData.HP * 1.0f / App.game.localUserData.actorData.HPMAX);
			// Exp ratio: 50 of 200 gives 0.25. A non-positive ExpMax shows an empty bar instead of
			// dividing.
			if(App.game.localUserData.ExpMax>0)
			{
				setExp(App.game.localUserData.Exp * 1.0f / App.game.localUserData.ExpMax);
				MainPlayerInfo.Instance.SetExp(App.game.localUserData.Exp,App.game.localUserData.ExpMax);
			}
			else
			{
				setExp(0);
				MainPlayerInfo.Instance.SetExp(App.game.localUserData.Exp, App.game.localUserData.ExpMax);
			}
			MainPlayerInfo.Instance.expLabel.text= App.game.localUserData.CombatPower.ToString();
			setLevel(App.game.localUserData.Level);
			MainPlayerInfo.Instance.Money = App.game.localUserData.Coin;
			// The diamond display shows blue and red diamonds summed.
			MainPlayerInfo.Instance.RedDiamond = App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red;
			// Any VIP level above 0 gets a yellow gradient; level 0 gets grey.
			if(App.game.localUserData.Vip>0)
			{
				MainPlayerInfo.Instance.vip.gradientBottom = new UnityEngine.Color(0.9f,0.9f,0,1);
			}
			else
			{
				MainPlayerInfo.Instance.vip.gradientBottom = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1);
			}
			MainPlayerInfo.Instance.vip.text = "VIP " + App.game.localUserData.Vip;
			setStamina(App.game.localUserData.Stamina);
			MainPlayerInfo.Instance.fightLab.text= App.game.localUserData.Crystal.ToString();
		}

		public void setIcon()
		{
			MainPlayerInfo.Instance.HeadIcon.spriteName = CommonTools.GetHeadIcon(App.game.localUserData.Career);
		}
		public void setLevel(int lv)
		{
			MainPlayerInfo.Instance.Level = lv;
		}

		public void setHP(float hpvalue)
		{
			MainPlayerInfo.Instance.HP = hpvalue;
		}

		public void setMP(float mpvalue)
		{
			MainPlayerInfo.Instance.MP = mpvalue;
		}

		public void setExp(float exp)
		{
			MainPlayerInfo.Instance.Exp = exp;
		}

		/// <summary>
		/// Pushes current stamina and the cap to the view, then calls each listener with the same
		/// pair.
		/// </summary>
		public void setStamina(int stamina)
		{
			MainPlayerInfo.Instance.CurEnergy = stamina;
			MainPlayerInfo.Instance.TotalEnergy = mTotalEnergy;
			for (int i = 0; i < staminaChangeEventList.Count; ++i)
			{
				staminaChangeEventList[i](stamina, mTotalEnergy);
			}
		}

		private void MainCityInfo_Recharge(string msg)
		{
			Debuger.Log("MainCityInfo_Recharge");
		}

		private void MainPlayerInfo_Head(string msg)
		{
			// The profile and attribute requests are only sent from the NPC scene; elsewhere the
			// head click does nothing. ProfileFrame.openFashionUI is reset to false before they go
			// out.
			if ((App.game.sceneMgr.State is NpcSceneState))
			{
				ProfileFrame.openFashionUI = false;
				MsgProfile.SendProfileInfo(-1);
				MsgProfile.SendAttribute();
			}
			
		}

		private void MainCityInfo_Vipinfo(string msg)
		{
			// Sets VipMgr's bSend flag, queries VIP and VIP gift data, then resets the VIP item
			// state.
			VipMgr.Instance.bSend = true;
			MsgProfile.FindVip();
			MsgGift.FindGiftVip();
			VipMgr.Instance.InitItemState();		
		}

		private void MainPlayerInfo_Delete(string msg)
		{
			// The dialog passes the pressed button's id to DeleteRole.
			SelectDialogFrame.SelectDisplay(string.Format("Are you sure want to delete this role?"), string.Empty, "Cancel", "Sure", DeleteRole);
		}

		/// <summary>
		/// Id 2 sends the delete request for the local user's UserID. Id 1 closes and unregisters
		/// the dialog. Any other id is ignored.
		/// </summary>
		private static void DeleteRole(int id)
		{
			if (id == 2)
			{
				MsgAccount.SendDeleteRole(App.game.localUserData.UserID);
			}
			else if (id == 1)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
			}
		}

		private void MainPlayerInfo_AddStamina(string msg)
		{
			MsgProfile.SendFindStaminaBuy(false);
		}

		/// <summary>
		/// Sends the same request as the LuckyCat button.
		/// </summary>
		private void MainPlayerInfo_AddMoney(string msg)
		{
			MsgGift.SendCatShow();
		}

		private void MainPlayerInfo_Pet(string msg)
		{
			// Only works from the NPC scene. The first time, the pet tab frame is registered and
			// the WinTap frame is shown. Pet info is then requested in normal open mode.
			if (App.game.sceneMgr.State is NpcSceneState)
			{
				MsgPet.openPetType = MsgPet.OpenPetTypeE.Normal;
				if (PetTapFrame.Instance == null)
				{
					PetTapFrame.Register();					  
					App.game.guiMgr.ShowFrame("WinTap", false);
				}
				MsgPet.SendFindPetInfo(0);//load pet screen
			}			
		}
		private void MainPlayerInfo_LuckyCat(string msg)
		{
			MsgGift.SendCatShow();
		}

		/// <summary>
		/// Adding the same delegate twice does nothing; delegates compare equal when they share
		/// target and method.
		/// </summary>
		public void RegisterStaminaChange(StaminaChangeEvent staminaEvent)
		{
			if (staminaChangeEventList.Contains(staminaEvent))
			{
				return;
			}
			staminaChangeEventList.Add(staminaEvent);
		}

		/// <summary>
		/// Removing a delegate that is not registered does nothing.
		/// </summary>
		public void UnRegisterStaminaChange(StaminaChangeEvent staminaEvent)
		{
			staminaChangeEventList.Remove(staminaEvent);
		}
	}
}
