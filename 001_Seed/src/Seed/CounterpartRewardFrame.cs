/*
 * Shows a title's three rewards and handles the close button. Whoever opens it sets the static
 * canAchieve and titleID first. On close it asks for the first-clear reward when canAchieve is
 * true, then sends a leave-room message unless the scene state is an NpcSceneState, and finally
 * closes and unregisters the frame. addReward and showRewardEffect pass data on to the
 * CounterpartReward view.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>功勋完成奖励界面</summary>
    internal class CounterpartRewardFrame : GUIFrame
    {
        /// <summary>
        /// Static, so its value outlives the frame. Every opener sets it explicitly, and
        /// CounterpartEnterFrame does so in both branches.
        /// </summary>
        public static bool canAchieve = false;

        public static int titleID;

        public static CounterpartRewardFrame Instance;


        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CounterpartRewardFrame>("CounterpartReward");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CounterpartReward");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CounterpartReward_close", new GUIMgr.ButtonEvent(CounterpartReward_close));
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("CounterpartReward_close");
            Instance = null;
            CounterpartReward.Instance = null;
        }

        private void CounterpartReward_close(string msg)
        {
            // The reward is requested only when the title can be claimed, and titleID has to have
            // been set for that title beforehand.
            if (canAchieve) {
                MsgCounterpart.RequestFirstReward(titleID);
            }

            // In the NPC scene no PVE room is involved, so the frame just closes. In any other
            // scene it leaves the room first.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                close();
                return;
            }
            MsgPVE.SendLeaveRoom(false);
            close();
        }

        private void close()
        {
            App.game.guiMgr.CloseFrame("CounterpartReward");
            UnRegister();
        }

        public void addReward(string leftIcon, string leftNum, string leftName, bool leftChip, string leftBg,
            string leftRare, bool leftEquip, string middleIcon, string middleNum, string middleName,
            bool middleChip, string middleBg, string middleRare, bool middleEquip, string rightIcon,
            string rightNum, string rightName, bool rightChip, string rightBg, string rightRare, bool rightEquip)
        {
            CounterpartReward.Instance.setRewardInfo(leftIcon, leftNum, leftName, leftChip, leftBg, leftRare, leftEquip, middleIcon, middleNum, middleName, middleChip, middleBg, middleRare, middleEquip, rightIcon, rightNum, rightName, rightChip, rightBg, rightRare, rightEquip);
        }

        public void showRewardEffect(bool show)
        {
            // The effect flag also decides which label goes with it.
            string title = show ? App.game.multiLangMgr.GetText(10000055) : App.game.multiLangMgr.GetText(10100022);
            CounterpartReward.Instance.setEffectActive(show, title);
        }
    }
}
