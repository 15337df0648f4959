/*
 * Drives a stage-selection screen made of titles, each holding a list of customs, and works on the
 * shared state in CounterpartMgr.Instance and the CounterpartEnter.Instance view. showTitle works
 * out each title's progress and state, picks a default title and custom, and asks for a per-title
 * config. ReceiveConfig then reacts to an empty reply by storing a marker and opening
 * CounterpartTalkFrame, whose finish button calls back into NpcTalk. Most button handlers need
 * CounterpartMgr's MapID to be nonzero before they start a match, create a room, or open
 * TeamRoomListFrame for the selected map. The static hideRoom flag is reset on registration,
 * toggled by the hide button and passed to CreateRoom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    internal class CounterpartEnterFrame : GUIFrame
    {
        /// <summary>
        /// Reused as the key list for every config get and set request, and cleared before each
        /// use.
        /// </summary>
        private List<string> keys = new List<string>();

        private List<string> values = new List<string>();

        /// <summary>
        /// Scratch references that several methods reuse. Changes made through them are written
        /// back to CounterpartMgr with the matching set call.
        /// </summary>
        private titleInfo tempTitle = null;

        private customInfo tempCustom = null;

        public static bool hideRoom = false;

        public static bool enable;

        public static CounterpartEnterFrame Instance;


        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CounterpartEnterFrame>("CounterpartEnter");
            // Reset here and again in UnRegisteEvents.
            enable = false;
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CounterpartEnter");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            hideRoom = false;
            App.game.guiMgr.RegisterEvent("CounterpartEnter_match", new GUIMgr.ButtonEvent(CounterpartEnter_match));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_create", new GUIMgr.ButtonEvent(CounterpartEnter_create));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_list", new GUIMgr.ButtonEvent(CounterpartEnter_list));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_title", new GUIMgr.ButtonEvent(CounterpartEnter_title));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_custom", new GUIMgr.ButtonEvent(CounterpartEnter_custom));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_titleReward", new GUIMgr.ButtonEvent(CounterpartEnter_titleReward));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_hide", new GUIMgr.ButtonEvent(CounterpartEnter_hide));
            App.game.guiMgr.RegisterEvent("CounterpartEnter_close", new GUIMgr.ButtonEvent(CounterpartEnter_close));

            // Clears the per-title hasAdd and hasShow flags, so a freshly opened screen builds its
            // custom rows again instead of assuming they already exist.
            resetTitleSate();

            MsgCounterpart.isSingle = false;
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_match");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_create");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_list");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_title");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_custom");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_titleReward");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_hide");
            App.game.guiMgr.UnRegisterEvent("CounterpartEnter_close");
            Instance = null;
            enable = false;
            // The view's static instance is cleared together with this frame's, so the two are
            // released as a pair.
            CounterpartEnter.Instance = null;

		}

        private void CounterpartEnter_match(string msg)
        {
            // A MapID of 0 means no map has been selected yet. In that case the handler shows a
            // tip and leaves the screen open.
            if (CounterpartMgr.Instance.MapID == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000082));
                return;
            }
            MsgCounterpart.StartSingleMatch(CounterpartMgr.Instance.MapID);
            close();
        }

        private void CounterpartEnter_create(string msg)
        {
            if (CounterpartMgr.Instance.MapID == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000082));
                return;
            }
            // The team type and map are set before the room request, which then carries the
            // current hideRoom choice.
            TeamMgr.Instance.Type = (int)gift.ActivityType.Default;
            TeamMgr.Instance.MapID = CounterpartMgr.Instance.MapID;
            MsgCounterpart.CreateRoom(CounterpartMgr.Instance.MapID, hideRoom);
            close();
        }

        private void CounterpartEnter_list(string msg)
        {
            if (CounterpartMgr.Instance.MapID == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000082));
                return;
            }
            TeamMgr.Instance.Type = (int)gift.ActivityType.Default;
            TeamMgr.Instance.MapID = CounterpartMgr.Instance.MapID;
            // The map's data row provides the stamina cost shown in the room list. The list frame
            // must be registered before its Instance is used.
            s_pve_info.s_pve_info_data info = s_pve_info.GetDataById(CounterpartMgr.Instance.MapID);
            TeamRoomListFrame.Register();
            TeamRoomListFrame.Instance.Init((int)gift.ActivityType.Default, CounterpartMgr.Instance.MapID);
            TeamRoomListFrame.Instance.SetStaminaNum(info.costStamina,App.game.localUserData.Stamina);
            close();
        }

        private void CounterpartEnter_title(string msg)
        {
            // msg is the 1-based title id and has to be numeric for int.Parse to succeed. Clicks
            // on locked titles are ignored.
            int titleID = int.Parse(msg);
            if(CounterpartEnter.Instance.isTitleLock(titleID))
                return;
            // showCustom runs before the selection is stored, and it toggles the title's custom
            // rows rather than always showing them.
            showCustom(titleID);
            CounterpartMgr.Instance.TitleID = titleID;
            CounterpartEnter.Instance.TitleIndex = titleID;
        }

        private void CounterpartEnter_custom(string msg)
        {
            // The remaining attempt count must be positive before a custom can be chosen.
            if (CounterpartEnter.Instance.times <= 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000426));
                return;
            }
            // selectCustom takes the 1-based custom number from msg, while setMapIDByCustomID
            // takes the 0-based index, hence the − 1. Unlike the list button, this handler leaves
            // the screen open.
            CounterpartEnter.Instance.selectCustom(int.Parse(msg));
            CounterpartMgr.Instance.setMapIDByCustomID(int.Parse(msg) - 1);

            TeamMgr.Instance.Type = (int)gift.ActivityType.Default;
            TeamMgr.Instance.MapID = CounterpartMgr.Instance.MapID;
            s_pve_info.s_pve_info_data info = s_pve_info.GetDataById(CounterpartMgr.Instance.MapID);
            TeamRoomListFrame.Register();
            TeamRoomListFrame.Instance.Init((int)gift.ActivityType.Default, CounterpartMgr.Instance.MapID);
            TeamRoomListFrame.Instance.SetStaminaNum(info.costStamina, App.game.localUserData.Stamina);
        }

        private void CounterpartEnter_titleReward(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000416));
                return;
            }
            // The reward frame is registered only if it is not already open, so repeated clicks
            // refill the same frame.
            if (CounterpartRewardFrame.Instance == null)
            {
                CounterpartRewardFrame.Register();
                App.game.guiMgr.ShowFrame("CounterpartReward");
                CounterpartReward.Instance.SetTitle(App.game.multiLangMgr.GetText(21000418));
            }
            titleInfo info = CounterpartMgr.Instance.getTitleInfoById(int.Parse(msg));
            CounterpartRewardFrame.Instance.addReward(info.leftIcon,info.leftNum.ToString(),info.leftName,info.leftChip,info.leftBg,info.leftRare,info.leftEquip,info.middleIcon,info.middleNum.ToString(),info.middleName,info.middleChip,info.middleBg,info.middleRare,info.middleEquip,info.rightIcon,info.rightNum.ToString(),info.rightName,info.rightChip,info.rightBg,info.rightRare,info.rightEquip);
            // A passed title makes the frame claimable, and the stored titleID is what
            // CounterpartRewardFrame sends when it closes. An unpassed title only shows the
            // rewards.
            if (CounterpartMgr.Instance.allTitles[int.Parse(msg)-1].pass)
            {
                CounterpartRewardFrame.canAchieve = true;
                CounterpartRewardFrame.titleID = int.Parse(msg);
                CounterpartRewardFrame.Instance.showRewardEffect(true);
            }
            else {
                CounterpartRewardFrame.canAchieve = false;
                CounterpartRewardFrame.Instance.showRewardEffect(false);
            }
        }

        private void CounterpartEnter_hide(string msg)
        {
            hideRoom = !hideRoom;
            CounterpartEnter.Instance.setChooseActive(hideRoom);
        }

        private void CounterpartEnter_close(string msg)
        {
            close();
        }

        private void close()
        {
            App.game.guiMgr.CloseFrame("CounterpartEnter");
            UnRegister();
        }

        /// <summary>
        /// Updates the passed and reward flags of one title in CounterpartMgr from incoming data.
        /// </summary>
        public void addTitle(int titleID,bool pass,bool reward)
        {
            tempTitle = CounterpartMgr.Instance.getTitleInfoById(titleID);
            tempTitle.pass = pass;
            tempTitle.reward = reward;
            CounterpartMgr.Instance.setTitleInfoById(titleID,tempTitle);
        }

        /// <summary>
        /// Does the same for a single custom, keyed by its map id.
        /// </summary>
        public void addCustom(int mapID, bool pass, bool reward)
        {
            tempCustom = CounterpartMgr.Instance.getCustomInfoByMapID(mapID);
            tempCustom.pass = pass;
            tempCustom.reward = reward;
            CounterpartMgr.Instance.setCustomInfoByMapID(mapID, tempCustom);
        }

        /// <summary>
        /// Builds a row for every title, 1..count, and chooses the default selection. useIndex
        /// becomes the first title that is not passed. customUseIndex becomes the 1-based position
        /// of the first unpassed custom found in scan order, whichever title it belongs to.
        /// </summary>
        public void showTitle()
        {
            int useIndex = 0;
            int customUseIndex =-1;
            int count = CounterpartMgr.Instance.allTitles.Count;
            int value = 0;
            for (int i = 1; i <= count; i++) 
            {
                tempTitle = CounterpartMgr.Instance.getTitleInfoById(i);
                value = tempTitle.customs.Count;
                // current is recounted from zero on every call, so it equals the number of passed
                // customs and not a running total.
                tempTitle.current = 0;
                if (!tempTitle.pass && useIndex <= 0) { useIndex = i; }
                for (int j = 0; j < value; j++)
                {
                    if (tempTitle.customs[j].pass) { tempTitle.current += 1; }
                    else { if (customUseIndex < 0) { customUseIndex = j + 1; } }
                }
                int num = this.getTitleState(App.game.localUserData.Level >= tempTitle.titleLevel ? true : false, tempTitle.pass, tempTitle.reward);
                CounterpartMgr.Instance.setTitleInfoById(i, tempTitle);
                CounterpartEnter.Instance.addTitle(i, tempTitle.titleNo, tempTitle.titleName, App.game.multiLangMgr.GetText(21000415, tempTitle.titleLevel.ToString()), tempTitle.current, tempTitle.max, num);
            }
            // If the player's level is below the chapter found, selection falls back to the
            // previous chapter's stage 3. If every chapter is passed, the last chapter's first stage is used.
            if (useIndex <= 0) { useIndex = count; customUseIndex = 1; }
            // The useIndex > 1 check stops the fallback from ever moving to a title 0.
            if (useIndex > 1 && App.game.localUserData.Level < CounterpartMgr.Instance.getTitleInfoById(useIndex).titleLevel)
            {
                useIndex -= 1;
                customUseIndex = 3;
            }
            showCustom(useIndex);
            CounterpartMgr.Instance.TitleID = useIndex;
            CounterpartEnter.Instance.TitleIndex = useIndex;
            CounterpartEnter.Instance.selectCustom(customUseIndex);
            CounterpartMgr.Instance.setMapIDByCustomID(customUseIndex - 1);
            keys.Clear();
            // Asks for this title's saved config, and the reply comes back through ReceiveConfig.
            keys.Add("Counterpart" + useIndex);
            MsgCounterpart.GetConfig(keys);
        }

        /// <summary>
        /// Runs one of three paths. The first visit to a title builds its custom rows and shows
        /// them. Later visits hide the rows if hasShow is set, or show them again if it is not.
        /// </summary>
        public void showCustom(int titleID)
        {
            if(!CounterpartMgr.Instance.allTitles[titleID-1].hasAdd)
            {
                tempTitle = CounterpartMgr.Instance.getTitleInfoById(titleID);
                int temp = tempTitle.customs.Count;
                for (int a = 0; a < temp; a++) {
                    tempCustom = tempTitle.customs[a];
                    CounterpartEnter.Instance.addCustom(titleID,a + 1,tempCustom.bgIcon,tempCustom.customName,tempCustom.customDescripe,tempCustom.leftIcon,tempCustom.leftNum.ToString(),tempCustom.leftChip,tempCustom.leftBg,tempCustom.leftRare,tempCustom.leftEquip,tempCustom.middleIcon,tempCustom.middleNum.ToString(),tempCustom.middleChip,tempCustom.middleBg,tempCustom.middleRare,tempCustom.middleEquip,tempCustom.rightIcon,tempCustom.rightNum.ToString(),tempCustom.rightChip,tempCustom.rightBg,tempCustom.rightRare,tempCustom.rightEquip,tempCustom.pass);
                }
                CounterpartMgr.Instance.allTitles[titleID-1].hasAdd = true;
                CounterpartMgr.Instance.changeCustomState(titleID-1,true);
                CounterpartEnter.Instance.setCustomOfTargetTitleActive(titleID, true);
                return;
            }
            if (CounterpartMgr.Instance.allTitles[titleID - 1].hasShow)
            {
                CounterpartEnter.Instance.setCustomOfTargetTitleActive(titleID, false);
                CounterpartMgr.Instance.allTitles[titleID - 1].hasShow = false;
            }
            else
            {
				CounterpartEnter.Instance.setCustomOfTargetTitleActive(titleID, true);
                CounterpartMgr.Instance.changeCustomState(titleID - 1, true);
            }
        }

        public void changeTitleState(int titleID, titleInfo info)
        {
            int state = getTitleState(App.game.localUserData.Level >= info.titleLevel ? true : false, info.pass, info.reward);
            CounterpartEnter.Instance.changeTitleState(titleID, state);
        }

        /// <summary>
        /// Title states: 0 = level too low, 1 = not passed, 2 = passed with the reward still
        /// unclaimed, 3 = reward claimed. Level is checked first, so a passed title above the
        /// player's level still reports 0.
        /// </summary>
        private int getTitleState(bool level, bool pass, bool reward)
        {
            if (!level){return 0;}
            if (!pass) { return 1; }
            if (!reward) { return 2; }
            return 3;
        }

        private void resetTitleSate()
        {
            foreach (titleInfo info in CounterpartMgr.Instance.allTitles)
            {
                info.hasAdd = false;
                info.hasShow = false;
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the Clear and Add below act on the
        /// caller's list. Concatenating starts from null, which C# treats as empty, so an empty
        /// list or all-empty strings leave value empty.
        /// </summary>
        public void ReceiveConfig(List<string> values)
		{
            string value = null;
            int titleID = CounterpartMgr.Instance.TitleID;
            foreach (string temp in values)
			{
                value += temp;
			}
            // No saved config for the title counts as a first visit. The "hasShow" marker is
            // stored so that later visits skip the talk, and then the talk frame opens for the
            // currently selected title.
            if (string.IsNullOrEmpty(value))
            {
                keys.Clear();
                keys.Add("Counterpart" + titleID);
                values.Clear();
                values.Add("hasShow");
                MsgCounterpart.SetConfig(keys, values);
                CounterpartTalkFrame.Register();
                App.game.guiMgr.ShowFrame("CounterpartTalk");
                titleInfo info = CounterpartMgr.Instance.getTitleInfoById(titleID);
                CounterpartTalkFrame.Instance.showTalk(titleID, info.titleNo, info.titleName);
            }
        }

        public void NpcTalk(int titleID)
        {
            TaskTalkFrame.Register();
            App.game.guiMgr.ShowFrame("TaskTalk");
            TaskTalkFrame.Instance.ClearTalks();
            titleInfo info = CounterpartMgr.Instance.getTitleInfoById(titleID);
            // talks must be a comma-separated list of integers. An empty string splits into one
            // empty element, which Convert.ToInt32 rejects.
            string[] talkIDs = info.talks.Split(',');
            foreach (string id in talkIDs)
            {
                TaskTalkFrame.Instance.AddTalk(Convert.ToInt32(id));
            }
            TaskTalkFrame.Instance.InitTalk();
            // Cleared after InitTalk, so finishing this talk runs no extra callback.
            TaskTalkFrame.Instance.finishTalk = null;
        }

    }
}
