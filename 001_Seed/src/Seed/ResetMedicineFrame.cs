/*
 * Confirmation dialog for resetting the medicine cooldown. The sure button sends the reset
 * request, the check button toggles automatic diamond purchase, and cancel closes and unregisters
 * the frame.
 */
using UnityEngine;

namespace Seed
{
    class ResetMedicineFrame:GUIFrame
    {
        public static ResetMedicineFrame Instance = null;

        public static void Register(bool isShow = false)
        {

            App.game.guiMgr.RegisterFrame<ResetMedicineFrame>("ResetMedicine");
            // With isShow set, the frame is shown right after registering; otherwise a later
            // ShowFrame call is needed.
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ResetMedicine", false);
            }
        }

        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ResetMedicine", false);
        }

        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ResetMedicine_Cancel", ResetMedicine_Cancel);
            App.game.guiMgr.RegisterEvent("ResetMedicine_Sure", ResetMedicine_Sure);
            App.game.guiMgr.RegisterEvent("ResetMedicine_Check", ResetMedicine_Check);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ResetMedicine_Cancel");
            App.game.guiMgr.UnRegisterEvent("ResetMedicine_Sure");
            App.game.guiMgr.UnRegisterEvent("ResetMedicine_Check");
           
        }

        private void ResetMedicine_Cancel(string msg)
        {
            App.game.guiMgr.CloseFrame("ResetMedicine");
            UnRegister();
        }
        private void ResetMedicine_Sure(string msg)
        {
            // Only sends the request; the dialog stays open.
            MsgMedicine.SendResetCooldown();
        }

        private void ResetMedicine_Check(string msg)
        {
            // Sends the negation of the current local flag. The flag is not changed here, so it
            // flips only when localUserData is updated.
            MsgMedicine.SendAutoDiamond(!App.game.localUserData.MedicineAutoPurchase);
        }

        public override void Start()
        {
            base.Start();
        }

        // called per frame when the UI showed
        public override void Update()
        {
            base.Update();
        }
    }
}
