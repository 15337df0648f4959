using System;
using UnityEngine;

namespace Seed
{
    class SinglePVERewardFrame : GUIFrame
    {
        public static SinglePVERewardFrame Instance;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SinglePVERewardFrame>("SinglePVEReward");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SinglePVEReward");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SinglePVEReward_get", new GUIMgr.ButtonEvent(CounterpartThroughReward_get));
            App.game.guiMgr.RegisterEvent("SinglePVEReward_add", new GUIMgr.ButtonEvent(CounterpartThroughReward_add));
            App.game.guiMgr.RegisterEvent("SinglePVEReward_select", new GUIMgr.ButtonEvent(CounterpartThroughReward_select));
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("SinglePVEReward_get");
            App.game.guiMgr.UnRegisterEvent("SinglePVEReward_add");
            App.game.guiMgr.UnRegisterEvent("SinglePVEReward_select");
            Instance = null;
            // The view's static Instance is cleared together with the frame's, so neither one
            // still refers to the closed window.
            SinglePVEReward.Instance = null;
        }
        /// <summary>
        /// 领取物品
        /// </summary>
        /// <param name="msg"></param>
        void CounterpartThroughReward_get(string msg)
        {
            // An empty message claims with index 0. Any other message must parse as an integer.
            if (string.IsNullOrEmpty(msg))
            {
                MsgCounterpart.RequestGetThroughReward(0);
            }
            else
            {
                MsgCounterpart.RequestGetThroughReward(Int32.Parse(msg));
            }
        }
        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="msg"></param>
        void CounterpartThroughReward_add(string msg)
        {
            // The message is a role id that must parse as a long. The view marks that role as
            // invited before the friend request is sent.
            SinglePVEReward.Instance.hasInviteTargetRole(long.Parse(msg));
            MsgFriends.SendAddFriend(long.Parse(msg));

        }
        /// <summary>
        /// 查看物品信息
        /// </summary>
        /// <param name="msg"></param>
        void CounterpartThroughReward_select(string msg)
        {
            // The raw message is passed on unparsed, and the view interprets it.
            SinglePVEReward.Instance.selectItem(msg);
        }
        //关闭窗口
        public void close()
        {
            App.game.guiMgr.CloseFrame("SinglePVEReward");
            UnRegister();
        }

        public void addRewardInfo(int index, int ID, string Icon, int Num, string Name,
            bool Chip, string Bg, string Rare, bool isEquip)
        {
            SinglePVEReward.Instance.addRewardInfo(index, ID, Icon, Num, Name, Chip, Bg, Rare, isEquip);
        }

        public void addRole(int index, int roleID, string name, int career, int damage, bool friend)
        {
            // career is turned into a head icon name and damage into a formatted number before the
            // row goes to the view.
            string icon = CommonTools.GetHeadIcon(career); ;//角色头像
            string Number = CommonTools.NumberFormat(damage);
            SinglePVEReward.Instance.addRole(index, roleID, name, icon, Number, friend);
        }

        public void showRewards(bool isFirstReward)
        {
            // Rewards are shown first, and then the first-clear reward marker is switched on or
            // off.
            SinglePVEReward.Instance.showRewards();
            SinglePVEReward.Instance.setFirstRewardActive(isFirstReward);
        }
    }
}
