namespace Seed
{
    /// <summary>
    /// Handlers of the potion package, message group 20: drinking a potion, buying off the refill
    /// cooldown and the auto-buy switch. The count (at most 2) and the refill timer live in
    /// LocalUserData and count down in JoyStickFrame.
    /// </summary>
    internal class MsgMedicine
    {
        public static void SendUseMedicine()
        {
            Debuger.Log("SendUseMedicine");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new potion.UsePotion());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(20, 0), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// One potion is spent; the refill timer starts unless it is already running.
        /// </summary>
        public static void ResponseUseMedicine(NetMsg msg)
        {
            LocalUserData user = App.game.localUserData;
            user.MedicineNum--;
            if (user.MedicineRecover <= 0)
            {
                user.MedicineRecover = int.Parse(SysDef.GetConfig("potion_cooldown"));
            }
            ShowMedicine();
            Debuger.Log("ResponseUseMedicine");
        }

        public static void SendResetCooldown()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendResetCooldown");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new potion.ResetCooldown());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(20, 4), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        /// The running refill ends at once, as when JoyStickFrame's timer runs out: one more
        /// potion, and the timer starts again while the count is below 2. Closes the reset dialog.
        /// </summary>
        public static void ResponseResetCooldown(NetMsg msg)
        {
            LocalUserData user = App.game.localUserData;
            user.MedicineNum++;
            user.MedicineRecover = user.MedicineNum < 2 ? int.Parse(SysDef.GetConfig("potion_cooldown")) : 0;
            ShowMedicine();
            if (ResetMedicineFrame.Instance != null)
            {
                App.game.guiMgr.CloseFrame("ResetMedicine");
                ResetMedicineFrame.UnRegister();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseResetCooldown");
        }

        public static void SendAutoDiamond(bool check)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendAutoDiamond " + check);
            potion.AutoDiamond request = new potion.AutoDiamond();
            request.check = check;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(20, 2), bytes);
            App.game.netMgr.SendMsg(msg);
        }

        public static void ResponseAutoDiamond(NetMsg msg)
        {
            potion.AutoDiamondResponse response = SysUtil.DeserializeProtobuf<potion.AutoDiamondResponse>(msg.Value);
            App.game.localUserData.MedicineAutoPurchase = response.check;
            if (ResetMedicine.Instance != null)
            {
                ResetMedicine.Instance.Check.checkIcon.enabled = response.check;
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAutoDiamond " + response.check);
        }

        /// <summary>
        /// The joystick's potion button in the three states JoyStickFrame.Start shows: full, empty
        /// with the timer, one left with the timer.
        /// </summary>
        static void ShowMedicine()
        {
            if (joystickWarpper.Instance == null)
            {
                return;
            }
            LocalUserData user = App.game.localUserData;
            bool empty = user.MedicineNum < 1;
            joystickWarpper.Instance.item.Bg.gameObject.SetActive(empty);
            joystickWarpper.Instance.item.Icon.spriteName = empty ? "iteams_blood_empty" : "iteams_blood_full";
            joystickWarpper.Instance.item.Num = user.MedicineNum;
            joystickWarpper.Instance.Medicine_Time.text = user.MedicineNum >= 2 ? string.Empty : CommonTools.FormatTime((int)user.MedicineRecover + 1);
        }
    }
}
