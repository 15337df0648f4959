/*
 * Runs the tournament result screen. Register can show it right away. Start silences the
 * background audio on the "main" object and plays a voice line chosen by win or loss, the HP ratio
 * and the player's career. ShowFrame fills the view from a ContestFinish message. The close path
 * only sends a contest-leave message and does not close the frame directly.
 */
using UnityEngine;

namespace Seed
{
    class TournamentAccountsFrame : GUIFrame
    {
        // use Singleton
        public static TournamentAccountsFrame Instance = null;

        public static void Register(bool isShow)
        {
            App.game.guiMgr.RegisterFrame<TournamentAccountsFrame>("TournamentAccounts");

            // With isShow false the frame is registered but stays hidden until something else
            // shows it.
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("TournamentAccounts");
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TournamentAccounts", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("TournamentAccounts_Close", TournamentAccounts_Close);
            App.game.guiMgr.RegisterCloseEvent("TournamentAccounts", TournamentAccounts_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("TournamentAccounts_Close");
            App.game.guiMgr.UnRegisterCloseEvent("TournamentAccounts");
        }

        public void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("TournamentAccounts");
            UnRegister();
        }


        public override void Start()
        {
            base.Start();
            // Stops and clears the AudioSource on the "main" object so the result voice line plays
            // without background music.
            UnityEngine.AudioSource BG = GameObject.Find("main").GetComponent<AudioSource>();
            BG.loop = false;
            BG.clip = null;
            BG.enabled = false;
            if (MsgTournament.contestWin)
            {
                // The HP ratio picks the sound row: up to 0.3 gives 10, up to 0.7 gives 11, up to
                // 1.0 gives 12. Example: 450/1000 = 0.45 gives 11. A ratio above 1.0 falls through
                // every branch and keeps 10.
                float HP = ((float)App.game.localUserData.actorData.HP) / ((float)App.game.localUserData.actorData.HPMAX);
                int soundId = 10;
                if (HP <= 0.3f)
                {
                    soundId = 10;
                }
                else if (HP > 0.3f && HP <= 0.7f)
                {
                    soundId = 11;
                }
                else if (HP > 0.7f && HP <= 1.0f)
                {
                    soundId = 12;
                }
                s_menu_playersound_info.s_menu_playersound_info_data soundData;
                soundData = s_menu_playersound_info.GetDataById(soundId);
                string str = string.Empty;

                // Careers 1–4 each pick their own column of the row; any other career leaves the
                // sound name empty.
                switch (App.game.localUserData.Career)
                {
                    case 1://Assassin
                        str = soundData.houzi;

                        break;

                    case 2://Ranger
                        str = soundData.yaohu;
                        break;

                    case 3://Mage
                        str = soundData.yutu;
                        break;

                    case 4://warrior
                        str = soundData.kuangniu;
                        break;
                }

                // The row's jilv value is passed as the chance, so the line may not play every
                // time.
                App.game.sceneMgr.soundManager.PlaySoundbychance(str, soundData.jilv, false);
            }
            else 
            {
                s_menu_playersound_info.s_menu_playersound_info_data soundData;
                // A loss always uses row 13, whatever the HP.
                soundData = s_menu_playersound_info.GetDataById(13);
                string str = string.Empty;

                switch (App.game.localUserData.Career)
                {
                    case 1://Assassin
                        str = soundData.houzi;

                        break;

                    case 2://Ranger
                        str = soundData.yaohu;
                        break;

                    case 3://Mage
                        str = soundData.yutu;
                        break;

                    case 4://warrior
                        str = soundData.kuangniu;
                        break;
                }

                App.game.sceneMgr.soundManager.PlaySoundbychance(str, soundData.jilv, false);
            }

        }

        public override void Update()
        {
            base.Update();
        }

        private void TournamentAccounts_Close(string msg)
        {
            // Only sends the leave message; closing the frame is left to whatever handles that
            // message.
            MsgTournament.SendContestLeave();
        }

		public void ShowFrame(pvp.ContestFinish dataMsg)
		{
			string headIcon = string.Empty;
			string headGrayIcon = string.Empty;

			// The winner's head is in color and the loser's in gray: on a win the local player
			// gets the color icon and the opponent the gray one, and on a loss this is reversed.
			if (dataMsg.win)
			{
				headIcon = CommonTools.GetHeadIcon(App.game.localUserData.Career);
				headGrayIcon = CommonTools.GetHeadGrayIcon(dataMsg.target_career);
			}
			else
			{
				headGrayIcon = CommonTools.GetHeadGrayIcon(App.game.localUserData.Career);
				headIcon = CommonTools.GetHeadIcon(dataMsg.target_career);
			}

			// Levels are shown with an "Lv." prefix, and the local player's name and level are
			// passed last, after the opponent's data and the scores.
			TournamentAccounts.Instance.SetInfo(
				dataMsg.win,
				headIcon,
				headGrayIcon,
				dataMsg.target_name,
				"Lv."+dataMsg.target_level.ToString(),
				dataMsg.target_server_name,
				dataMsg.score,
				dataMsg.all_score,
				dataMsg.ranking,
				App.game.localUserData.Nickname,
				"Lv."+App.game.localUserData.Level);
		}
    }
}
