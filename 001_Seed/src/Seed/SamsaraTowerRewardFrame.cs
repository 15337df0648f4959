/*
 * Handles the result screen shown between tower floors. It offers leaving, going to the next floor
 * and item tooltips, and it pauses the battle timer in BattleNameFrame for as long as its events
 * are registered. Next checks the top floor and the remaining battle time before asking for a
 * package download or the next wave. Leave goes straight out on the top floor and otherwise hands
 * over to SamsaraTowerTipsFrame for confirmation. After the SamsaraTowerBack event, Update counts
 * up to the configured wait and then asks to leave the room.
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
    class SamsaraTowerRewardFrame : GUIFrame
    {
        public static SamsaraTowerRewardFrame Instance = null;
		int index = 0;
        float timer = 0;
		/// <summary>
		/// Seconds read from samsara_wait_return_time in Start.
		/// </summary>
		int waitTime;
		bool countDown;
		public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<SamsaraTowerRewardFrame>("SamsaraTowerReward");

            if (isShow)
            {
                App.game.guiMgr.ShowFrame("SamsaraTowerReward", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SamsaraTowerReward", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SamsaraTowerReward_Leave", SamsaraTowerReward_Leave);
            App.game.guiMgr.RegisterEvent("SamsaraTowerReward_Next", SamsaraTowerReward_Next);
			App.game.guiMgr.RegisterEvent("SamsaraTowerReward_Tooltips",SamsaraTowerReward_Tooltips);
			App.game.guiMgr.RegisterEvent("SamsaraTowerBack",SamsaraTowerBack);
            App.game.guiMgr.RegisterCloseEvent("SamsaraTowerReward", SamsaraTowerReward_Leave);

            // UnRegisteEvents releases this pause, so each registration pairs with one resume.
            if (BattleNameFrame.Instance != null)
            {
                BattleNameFrame.Instance.TimePause(true);
            }
        }

        public override void UnRegisteEvents()
        {
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerReward_Next");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerReward_Leave");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerReward_Tooltips");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerBack");
            App.game.guiMgr.UnRegisterCloseEvent("SamsaraTowerReward");
            Instance = null;

            if (BattleNameFrame.Instance != null)
            {
                BattleNameFrame.Instance.TimePause(false);
            }
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("SamsaraTowerReward");
            UnRegister();
        }

		public override void Start()
        {
            base.Start();
			countDown = false;
            // int.Parse throws if the config value is not an integer.
            waitTime = int.Parse(SysDef.GetConfig("samsara_wait_return_time"));
        }

        public override void Update()
        {
            base.Update();
			if(countDown)
			{
				// timer counts up from the reset done by SamsaraTowerBack and triggers the leave
				// request once it reaches waitTime.
				timer += Time.deltaTime;
				if(timer >= waitTime)
				{
					MsgSamsara.SendLeaveRoom(true);
				}
			}
        }

        public void SetMaxLevel()
        {
        }
        
        public void SetDesc(string str)
        {
        }

        public void SetLevel(string str)
        {
        }
        
        void SamsaraTowerReward_Leave(string msg)
        {
            SamsaraSceneState state = App.game.sceneMgr.State as SamsaraSceneState;
            // state is the scene state cast to SamsaraSceneState. On the last floor of the table
            // there is nothing further, so leaving skips the confirmation dialog.
            if (s_samsara_tower_floor.GetDataCount() == state.floorCurrent)
            {
                MsgSamsara.SendLeaveRoom(true);
				return;
            }
            // Otherwise the tips dialog shows level and tip texts built from the current floor and
            // asks for confirmation.
            SamsaraTowerTipsFrame.Register(true);
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            SamsaraTowerTipsFrame.Instance.SetLevel(App.game.multiLangMgr.GetText(700481, new string[] { state.floorCurrent.ToString() }));
            SamsaraTowerTipsFrame.Instance.SetTip(App.game.multiLangMgr.GetText(700482, new string[] { state.floorCurrent.ToString() }));
        }

        /// <summary>
        /// Refuses at the top floor, and leaves the room when battle time has run out; otherwise the
        /// download check and next-wave request follow.
        /// </summary>
        void SamsaraTowerReward_Next(string msg)
        {
            SamsaraSceneState state = App.game.sceneMgr.State as SamsaraSceneState;
			if(state.floorCurrent >= SamsaraTowerEnterFrame.topFloor)
			{
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000365));

				return;
			}
            if (BattleNameFrame.Instance.BattleTime <= 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000381));

                MsgSamsara.SendLeaveRoom(true);
                return;
            }
            // The next floor is state.floorCurrent + 1. The wave request is sent only when no
            // download is needed.
            if (CommonTools.DownloadPackageBySamsara(state.floorCurrent + 1))
            {
                PackageDownLoadFrame.Register();
            }
            else
            {
				MsgSamsara.SendNextWave();
            }
        }

        void SamsaraTowerReward_Tooltips(string msg)
        {
			// msg is "id,type", and both parts are parsed as integers. An id of zero or less shows
			// nothing.
			int id = int.Parse(msg.Split(',')[0]);
			int itemType = int.Parse(msg.Split(',')[1]);
            if (id > 0)
            {
				ToolTipsMgr.Instance.CreateItemTips(id, itemType);
            }
        }

		void SamsaraTowerBack(string msg)
		{
			// Starts the countdown from zero. A second call restarts it.
			countDown = true;
			timer = 0;
		}
        /// <summary>
        /// 返回对应特效顺序
        /// </summary>
        /// <param name="quality">装备品质</param>
        /// <returns>对应特效id</returns>
        public int GetEffectIndex(int quality)
        {
            // Higher qualities get lower indexes: yellow 1, orange 2, purple 3, blue 4. Normal,
            // green and any other value share 0.
            int index = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    index = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.green:
                    index = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    index = 4;
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
                    index = 3;
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    index = 2;
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    index = 1;
                    break;
                default:
                    index = 0;
                    break;
            }
            return index;
        }
    }
}
