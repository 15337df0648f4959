/*
 * Runs a lottery result dialog with a 10-second countdown. While time remains, Update shows the
 * "lottery" text with the remaining whole seconds on the confirm label. When the countdown ends,
 * or the confirm button is pressed early, the label switches to "sure", Lottery.Instance.isStop is
 * set and the button is disabled until the Lottery_Stop event enables it again. Pressing confirm
 * once the countdown is zero closes the dialog, sends a leave-room message and starts the
 * connecting screen.
 */
using System;
using UnityEngine;

namespace Seed
{
    class LotteryFrame:GUIFrame
    {
        public static LotteryFrame Instance = null;
        /// <summary>
        /// Seconds left; zero means the stop phase has begun and the next confirm press will leave.
        /// </summary>
        private float countdown = 10;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<LotteryFrame>("Lottery");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Lottery", false);
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Lottery_Ensure", Lottery_Ensure);

            App.game.guiMgr.RegisterEvent("Lottery_ClickItem", Lottery_ClickItem);

            App.game.guiMgr.RegisterEvent("Lottery_Stop", Lottery_Stop);

            // Makes the Lottery view play the menu sound when it finishes.
            Lottery.Instance.finishEventCallBack = PlaySound;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Lottery_Ensure");
            App.game.guiMgr.UnRegisterEvent("Lottery_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Lottery_Stop");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Lottery");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
            if (countdown > 0)
            {
                countdown -= Time.deltaTime;
                // (int)countdown + 1 rounds the display up, e.g. 9.4 shows "(10)" and 0.3 shows
                // "(1)".
                Lottery.Instance.Ensure_label.text = App.game.multiLangMgr.GetText("lottery",null) + "(" + ((int)countdown + 1).ToString() + ")";
                if (countdown <= 0)
                {
                    countdown = 0;
                    Lottery.Instance.Ensure_label.text = App.game.multiLangMgr.GetText("sure",null);
                    Lottery.Instance.isStop = true;
                    Lottery.Instance.button.ButtonEnable = false;
                }
            }
        }

        public void PlaySound()
        {
            App.game.guiMgr.PlayMenuSound("Lottery");
        }

        void Lottery_Ensure(string msg)
        {
            // An early press skips the rest of the countdown and enters the stop phase exactly as
            // expiry does.
            if (countdown > 0)
            {
                countdown = 0;
                Lottery.Instance.Ensure_label.text = App.game.multiLangMgr.GetText("sure", null);
                Lottery.Instance.isStop = true;
                Lottery.Instance.button.ButtonEnable = false;
            }
            else
            {
                CloseDialog();
                MsgPVE.SendLeaveRoom();
                ConnectingFrame.StartConnect("");
            }
        }

        void Lottery_ClickItem(string msg)
        {
            // msg must be "id,num"; a missing comma or a non-numeric part makes the index or
            // int.Parse throw.
            int id = int.Parse(msg.Split(',')[0]);
            int num = int.Parse(msg.Split(',')[1]);
            ToolTipsMgr.Instance.CreateItemTips(id, num);
        }

        void Lottery_Stop(string msg)
        {
            // Enables the confirm button again, so a confirm that leaves the room is possible only
            // after this event.
            Lottery.Instance.button.ButtonEnable = true;
        }
    }
}
