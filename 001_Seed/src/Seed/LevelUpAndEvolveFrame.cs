/*
 * Shows a two-second level-up or evolve banner and closes it by itself. Register creates the
 * frame, and RegisterEvents sets Instance. The caller then uses PlayLevelUp or PlayEvolve, which
 * shows the banner, plays a career sound and starts closeTime. Update counts closeTime down and
 * raises levelupandevo_close once. That event runs Close, which unregisters the frame and then
 * calls SkillMsgMgr.SkillUp and MsgProfile.SendMenuInfo.
 */
namespace Seed
{
    using UnityEngine;

    class LevelUpAndEvolveFrame : GUIFrame
    {
        /// <summary>
        /// Seconds until the banner closes. Zero means no close is pending.
        /// </summary>
        private float closeTime = 0f;
        public static LevelUpAndEvolveFrame Instance = null;

        public static void Register(bool isShow = true)
        {
            App.game.guiMgr.RegisterFrame<LevelUpAndEvolveFrame>("LevelUpAndEvolve");

            if (isShow)
            {
                App.game.guiMgr.ShowFrame("LevelUpAndEvolve", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("LevelUpAndEvolve", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("levelupandevo_close", levelupandevo_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("levelupandevo_close");
        }

        /// <summary>
        /// The timer is decremented only while positive. Once it drops below zero, it is reset to 0
        /// before the event is sent, so the close event is raised only once.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (closeTime > 0)
            {
                closeTime -= Time.deltaTime;
            }
            if (closeTime < 0)
            {
                closeTime = 0;
                App.game.guiMgr.sendEvnet("levelupandevo_close", string.Empty);
            }
        }

        void levelupandevo_close(string msg)
        {
            Close();
        }

        /// <summary>
        /// The frame is closed first and then unregistered, and the skill-up and menu-info requests
        /// follow.
        /// </summary>
        void Close()
        {
            App.game.guiMgr.CloseFrame("LevelUpAndEvolve");
            UnRegister();
            SkillMsgMgr.SkillUp();
            MsgProfile.SendMenuInfo();
        }

        public void PlayLevelUp()
        {
            closeTime = 2;
            LevelUpAndEvolve.Instance.levelup.SetActive(true);
            // Row 14 of the sound table is used for level-up and row 16 for evolve. An unknown
            // career plays an empty sound name.
            s_menu_playersound_info.s_menu_playersound_info_data chanceskill = s_menu_playersound_info.GetDataById(14);
            string skillsound = string.Empty;
            switch (App.game.localUserData.Career)
            {
                case (int)Enum_Career.Houzi:
                    skillsound = chanceskill.houzi;
                    break;
                case (int)Enum_Career.Yaohu:
                    skillsound = chanceskill.yaohu;
                    break;
                case (int)Enum_Career.Yutu:
                    skillsound = chanceskill.yutu;
                    break;
                case (int)Enum_Career.Kuangniu:
                    skillsound = chanceskill.kuangniu;
                    break;
                default:
                    break;
            }
            App.game.sceneMgr.soundManager.PlaySoundbychance(skillsound, chanceskill.jilv, false);
        }

        public void PlayEvolve()
        {
            closeTime = 2;
            LevelUpAndEvolve.Instance.evolve.SetActive(true);
            s_menu_playersound_info.s_menu_playersound_info_data chanceskill = s_menu_playersound_info.GetDataById(16);
            string skillsound = string.Empty;
            switch (App.game.localUserData.Career)
            {
                case (int)Enum_Career.Houzi:
                    skillsound = chanceskill.houzi;
                    break;
                case (int)Enum_Career.Yaohu:
                    skillsound = chanceskill.yaohu;
                    break;
                case (int)Enum_Career.Yutu:
                    skillsound = chanceskill.yutu;
                    break;
                case (int)Enum_Career.Kuangniu:
                    skillsound = chanceskill.kuangniu;
                    break;
                default:
                    break;
            }
            App.game.sceneMgr.soundManager.PlaySoundbychance(skillsound, chanceskill.jilv, false);
        }
    }
}
