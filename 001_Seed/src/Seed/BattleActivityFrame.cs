/*
 * Opens the battle activity list and turns the view's button events into server requests. Each
 * button message carries an activity id that is looked up in s_battle_activities_info. The row's
 * function string then decides which request is sent and whether this frame is unregistered, or
 * which introduction text and rewards are shown. A panel movement callback resets the child
 * model's UpCount.
 */
using UnityEngine;
using lib;
using DG.Tweening;

namespace Seed
{
    class BattleActivityFrame : GUIFrame
    {
        public static BattleActivityFrame Instance = null;
        /// <summary>
        /// Registers the frame under "BattleActivity" and shows it only when isopen is true.
        /// </summary>
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattleActivityFrame>("BattleActivity");
            if (isopen == true)
            {
                App.game.guiMgr.ShowFrame("BattleActivity",false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleActivity",false);
        }

        /// <summary>
        /// Besides the button events, the GUI close event is routed to BattleActivity_Close. The
        /// view's panel controller calls MoveFinish when its movement ends, so
        /// BattleActivity.Instance must already exist when this runs.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("BattleActivity_ClickBg", BattleActivity_ClickBg);
            App.game.guiMgr.RegisterEvent("BattleActivity_Close", BattleActivity_Close);
            App.game.guiMgr.RegisterEvent("BattleActivity_Attend", BattleActivity_Attend);
            App.game.guiMgr.RegisterEvent("BattleActivity_Introduction", BattleActivity_Introduction);
            App.game.guiMgr.RegisterEvent("BattleActivity_Guide", BattleActivity_Guide);
            App.game.guiMgr.RegisterCloseEvent("BattleActivity", BattleActivity_Close);
            BattleActivity.Instance.uiPanelController.finishEventCallBack = MoveFinish;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("BattleActivity_ClickBg");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Close");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Attend");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Introduction");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Guide");
            App.game.guiMgr.UnRegisterCloseEvent("BattleActivity");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        /// <summary>
        /// Sets the child GUIModel's UpCount back to 0 once the panel has moved; nothing happens
        /// without a GUIModel child.
        /// </summary>
        public void MoveFinish()
        {
            if (BattleActivity.Instance.GetComponentInChildren<GUIModel>() != null
                && BattleActivity.Instance.GetComponentInChildren<GUIModel>().UpCount != 0)
            {
                BattleActivity.Instance.GetComponentInChildren<GUIModel>().UpCount = 0;
            }
        }

        /// <summary>
        /// A click on the background closes the list just like the close button.
        /// </summary>
        void BattleActivity_ClickBg(string msg)
        {
            BattleActivity_Close(msg);
        }
        void BattleActivity_Close(string msg)
        {
            UnRegister();
        }

        /// <summary>
        /// msg must parse as an integer id, and an unknown id does nothing. The boss, pve, wanted
        /// and pass functions unregister the list after sending their request. Every other handled
        /// function sends its request and leaves the list open, while samsara and unmatched strings
        /// do nothing.
        /// </summary>
        void BattleActivity_Attend(string msg)
        {
            int activityId = int.Parse(msg);
            s_battle_activities_info.s_battle_activities_info_data mInfo = s_battle_activities_info.GetDataById(activityId);
            if (mInfo != null)
            {
                switch (mInfo.function)
                {
                    case "boss"://世界boss
                        MsgBoss.SendWorldBossMapEnter();
                        UnRegister();
                        break;
                    case "pve":  //挑战对手
                        MsgCounterpart.RequestTitlePage();
                        UnRegister();
                        break;
                    case "pvp":  //巅峰对决
                        MsgPVP.SendSinglePvp();
                        break;
                    case "wanted":    //重出江湖
                        MsgWanted.SendWantedListInfo();
                        UnRegister();
                        break;
                    case "samsara":   //轮回之路
                        break;
                    case "dig"://挖矿
                        MsgDig.SendFindDig();
                        break;
                    case "pass":    //试炼之门
                        MsgPass.SendFindCrossGate();
                        UnRegister();
                        break;
                    case "guild_challenge":     //军团挑战
                        MsgGuildBattle.SendChallengeJoin();
                        break;
                    case "guild_pvp":     //军团战
                        MsgGuildBattle.SendBattleEnter();
                        break;
                    case "pvp_biwu":    //竞技场
                        MsgTournament.SendContestShow();
                        break;
                    case "boss_one":    //独战BOSS
                         // The ranking size is read from config as an integer and sent with 3 as
                         // the second argument.
                         int limitnumber=int.Parse(SysDef.GetConfig("boss_oneplayer_ui_paihang_renshu"));
                         MsgExceedLimit.SendEnterLimit(limitnumber,3);
                        break;
                    case "pvp_chaos":    //战神大乱斗
                        MsgPVP.SendChaosPage();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// For a known activity id, opens the introduction frame with the row's localized details
        /// text and its rewards field; an unknown id does nothing.
        /// </summary>
        void BattleActivity_Introduction(string msg)
        {
            int activityId = int.Parse(msg);
            s_battle_activities_info.s_battle_activities_info_data mInfo = s_battle_activities_info.GetDataById(activityId);
            if (mInfo != null)
            {
                ActivityIntroductionFrame.Register();
                ActivityIntroductionFrame.Instance.SetActivityInfo(App.game.multiLangMgr.GetText(mInfo.details));
                ActivityIntroductionFrame.Instance.AddItems(mInfo.rewards);

            }
        }

        void BattleActivity_Guide(string msg)
        {
        }
    }
}
