/*
 * Runs the stamina-purchase confirmation window for the activity type stored in
 * TeamMgr.Instance.Type. Init sets the description text, the buy button sends
 * MsgBoss.SendWorldBossStaminaBuy with that same type, and both buttons close and unregister the
 * frame. Instance holds the frame only while its events are registered.
 */
using System;
using UnityEngine;

namespace Seed
{
    class TeamStaminaBuyFrame : GUIFrame
    {
        public static TeamStaminaBuyFrame Instance=null;

        public static void Register()
        {          
            App.game.guiMgr.RegisterFrame<TeamStaminaBuyFrame>("TeamStaminaBuy");
            App.game.guiMgr.ShowFrame("TeamStaminaBuy");           
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TeamStaminaBuy", false);
        }

        public override void RegisterEvents()
        {
            // Instance is set before the buy and cancel handlers are registered, and
            // UnRegisteEvents clears it again.
            Instance = this;
            App.game.guiMgr.RegisterEvent("TeamStaminaBuy_buy", TeamStaminaBuy_buy);
            App.game.guiMgr.RegisterEvent("TeamStaminaBuy_cancle", TeamStaminaBuy_cancle);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("TeamStaminaBuy_buy");
            App.game.guiMgr.UnRegisterEvent("TeamStaminaBuy_cancle");
        }

        /// <summary>
        /// Only the four boss types and the samsara tower's two get text. Any other type leaves the
        /// label empty. The world and camp boss text shows both cost and stamina, while the others
        /// show the cost only.
        /// </summary>
        public void Init(int cost,int stamina)
        {
            string content = string.Empty;
            switch (TeamMgr.Instance.Type)
            {
                case (int)gift.ActivityType.WorldBoss:
                    content = App.game.multiLangMgr.GetText(21000366, cost.ToString(), stamina.ToString());
                    break;
                case (int)gift.ActivityType.ACTIVITY_CAMPBOSS:
                    content = App.game.multiLangMgr.GetText(21000366, cost.ToString(), stamina.ToString());
                    break;
                case (int)gift.ActivityType.ACTIVITY_9_BOSS:
                    content = App.game.multiLangMgr.GetText(21000378, cost.ToString());
                    break;
                case (int)gift.ActivityType.ACTIVITY_TOWER_BOSS:
                case (int)gift.ActivityType.SamsaraCommon:
                case (int)gift.ActivityType.SamsaraAdvance:
                    content = App.game.multiLangMgr.GetText(21000378, cost.ToString());
                    break;
                default:
                    break;
            }
            
            // The label is always set, so a type with no text case leaves it blank.
            TeamStaminaBuy.Instance.SetDescribeLabel(content);
        }

        private void TeamStaminaBuy_buy(string msg)
        {
            // The purchase uses the type from TeamMgr, not anything passed to Init. The frame
            // closes right after the send and does not wait for the reply.
            MsgBoss.SendWorldBossStaminaBuy(TeamMgr.Instance.Type);
            Close();
        }

        private void TeamStaminaBuy_cancle(string msg)
        {
            Close();
        }

        public void Close()
        {
            App.game.guiMgr.CloseFrame("TeamStaminaBuy");
            UnRegister();
        }
    }
}
