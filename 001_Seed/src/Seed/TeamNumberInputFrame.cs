/*
 * Handles the number pad frame used to type a team room number and join that room. Register
 * creates and shows the frame, and RegisterEvents hooks four UI events and publishes Instance.
 * Digit and back presses go to TeamNumberInput.Instance. Enter picks a join request by the
 * activity type kept in TeamMgr. close closes the frame and unregisters it, and UnRegisteEvents
 * removes the handlers and clears Instance.
 */
using Boomlagoon.JSON;
using gift;
using Seed;
using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 组队数字输入框
    /// </summary>
    internal class TeamNumberInputFrame : Seed.GUIFrame
    {

        public TeamNumberInputFrame()
        {
        }

        public static TeamNumberInputFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TeamNumberInputFrame>("TeamNumberInput");
            App.game.guiMgr.ShowFrame("TeamNumberInput", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("TeamNumberInput", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("TeamNumberInput_number", TeamNumberInput_number);
            App.game.guiMgr.RegisterEvent("TeamNumberInput_enter", TeamNumberInput_enter);
            App.game.guiMgr.RegisterEvent("TeamNumberInput_close", TeamNumberInput_close);
            App.game.guiMgr.RegisterEvent("TeamNumberInput_Tips", TeamNumberInput_Tips);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("TeamNumberInput_number");
            App.game.guiMgr.UnRegisterEvent("TeamNumberInput_enter");
            App.game.guiMgr.UnRegisterEvent("TeamNumberInput_close");
            App.game.guiMgr.UnRegisterEvent("TeamNumberInput_Tips");
        }

        /// <summary>
        /// msg is either "back", which removes a digit, or a digit string; any other text makes
        /// int.Parse throw.
        /// </summary>
        private void TeamNumberInput_number(string msg)
        {
            if (msg == "back")
            {
                TeamNumberInput.Instance.minusNumber();
            }
            else
            {
                TeamNumberInput.Instance.addNumber(int.Parse(msg));
            }
        }

        private void TeamNumberInput_enter(string msg)
        {
            // An empty entry shows a tip and returns before close, so the frame stays open for
            // another try.
            if (string.IsNullOrEmpty(msg))
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000015));
                return;
            }

            switch((ActivityType)TeamMgr.Instance.Type)
            {
                case ActivityType.Default:
                    // Default rooms join by an int id, so at most nine digits are accepted: any
                    // nine-digit number fits in an int (max 2147483647), while ten digits such as
                    // 3000000000 would overflow int.Parse.
                    if (msg.Length >= 10)
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000371));
                        return;
                    }
                    MsgCounterpart.JoinRoom(int.Parse(msg));
                    break;

                default:
                    // For other activity types the join is allowed only when the local user's
                    // level is at least the open_level read from that type's activity JSON; with
                    // no JSON, showTips stays false and the tip reports level 0. Example:
                    // open_level 30 and user level 25 shows the tip with 30.
                    bool showTips = false;
                    int level = 0;
                    var hardString = MsgActivities.getJasonAryByType(TeamMgr.Instance.Type, 0);
                    if (!string.IsNullOrEmpty(hardString))
                    {
                        JSONObject jsData = JSONObject.Parse(hardString);
                        level = (int)jsData.GetNumberOrStr("open_level");
                        showTips = App.game.localUserData.Level >= level;
                    }

                    if (showTips)
                    {
                        MsgTeam.JoinRoom(long.Parse(msg), (ActivityType)TeamMgr.Instance.Type, TeamMgr.Instance.MapID);
                    }
                    else
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000372, new string[] { level.ToString() }));
                    }

                    break;

            }

           

            // Reached after both a join request and a level tip, so the frame closes in both
            // cases; only the early returns keep it open.
            close();
        }

        private void TeamNumberInput_close(string msg)
        {
            close();
        }

        public void close()
        {
            App.game.guiMgr.CloseFrame("TeamNumberInput");
            UnRegister();
        }

        private void TeamNumberInput_Tips(string msg)
        {
            ShowTips(msg);
        }

        private void ShowTips(string tag)
        {
            // The tag argument is not used; the dialog always shows the same localized string.
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000326), string.Empty);
        }
    }
}
