/*
 * Clear-reward screen with three reward slots and a list of participants. Its buttons request a
 * reward by its numeric id, send a friend request for a role id, or select an item in the view.
 * addReward records the three reward ids before filling in the display fields, and addRole turns a
 * career into a head icon and formats damage for display. close is public because none of the
 * handlers here calls it.
 */
using UnityEngine;

namespace Seed
{
    internal class CounterpartThroughRewardFrame : GUIFrame
    {
        public static CounterpartThroughRewardFrame Instance;


        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CounterpartThroughRewardFrame>("CounterpartThroughReward");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CounterpartThroughReward");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CounterpartThroughReward_get", new GUIMgr.ButtonEvent(CounterpartThroughReward_get));
            App.game.guiMgr.RegisterEvent("CounterpartThroughReward_add", new GUIMgr.ButtonEvent(CounterpartThroughReward_add));
            App.game.guiMgr.RegisterEvent("CounterpartThroughReward_select", new GUIMgr.ButtonEvent(CounterpartThroughReward_select));
        }


        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("CounterpartThroughReward_get");
            App.game.guiMgr.UnRegisterEvent("CounterpartThroughReward_add");
            App.game.guiMgr.UnRegisterEvent("CounterpartThroughReward_select");
            Instance = null;
            CounterpartThroughReward.Instance = null;
		}

        private void CounterpartThroughReward_get(string msg)
        {
            // An empty msg, meaning no reward is selected, is ignored. Any other value must parse
            // as an int.
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            MsgCounterpart.RequestGetThroughReward(int.Parse(msg));
		}

        private void CounterpartThroughReward_add(string msg)
        {
            // msg has to be a numeric role id, and long.Parse throws otherwise.
            MsgFriends.SendAddFriend(long.Parse(msg));
        }

        private void CounterpartThroughReward_select(string msg) {
            CounterpartThroughReward.Instance.selectItem(msg);
        }

        public void close()
        {
            App.game.guiMgr.CloseFrame("CounterpartThroughReward");
            UnRegister();
        }

        public void addReward(string leftIcon, string leftNum, string leftName, bool leftChip, int leftID, string leftBg,
            string leftRare, bool leftEquip, string middleIcon, string middleNum, string middleName,
            bool middleChip, int middleID, string middleBg, string middleRare, bool middleEquip, string rightIcon,
            string rightNum, string rightName, bool rightChip, int rightID, string rightBg, string rightRare, bool rightEquip)
        {
            // The ids are set before the display info, so the view knows which reward each slot
            // belongs to.
            CounterpartThroughReward.Instance.setRewardID(leftID,middleID,rightID);
            CounterpartThroughReward.Instance.setRewardInfo(leftIcon, leftNum, leftName, leftChip, leftBg, leftRare, leftEquip, middleIcon, middleNum, middleName, middleChip, middleBg, middleRare, middleEquip, rightIcon, rightNum, rightName, rightChip, rightBg, rightRare, rightEquip);
        }

        public void addRole(int index, int roleID, string name, int career,int damage,bool friend)
        {
            // Career selects the head icon, and damage is turned into a display string with
            // CommonTools.NumberFormat.
            string icon = CommonTools.GetHeadIcon(career);
            string desc = CommonTools.NumberFormat(damage);
            CounterpartThroughReward.Instance.addRole(index, roleID, name, icon, desc, friend);
        }
    }
}
