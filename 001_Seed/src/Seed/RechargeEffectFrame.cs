/*
 * Popup frame registered as "RechargeEffect" that passes two values to the RechargeEffect view
 * through SetVal. Its close button or a window close both shut and unregister the frame. Register
 * does not show it.
 */
using Seed;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Seed
{
    class RechargeEffectFrame : GUIFrame
    {
        public RechargeEffectFrame()
        {

        }

        public static RechargeEffectFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<RechargeEffectFrame>("RechargeEffect");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("RechargeEffect");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("RechargeEffect_Close", RechargeEffect_Close);
            App.game.guiMgr.RegisterCloseEvent("RechargeEffect", RechargeEffect_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("RechargeEffect_Close");
            App.game.guiMgr.UnRegisterCloseEvent("RechargeEffect");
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
        /// Closes the frame, then unregisters it.
        /// </summary>
        private void RechargeEffect_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("RechargeEffect");

            UnRegister();
        }

        public void SetVal(int val, int val2)
        {
            // Forwards both values unchanged, through the RechargeEffect view's static Instance.
            RechargeEffect.Instance.SetVal(val, val2);
        }
    }
}
