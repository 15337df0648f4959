/*
 * Runs the popup for buying world boss stamina, registered as "WorldBossStamina". Start builds the
 * prompt from the "stamina" array in the activity 21 config. Buy sends a purchase request for type
 * 21, and Cancel closes the popup and unregisters it.
 */
using UnityEngine;

namespace Seed
{
    class WorldBossStaminaFrame : GUIFrame
    {
        public static WorldBossStaminaFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<WorldBossStaminaFrame>("WorldBossStamina");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WorldBossStamina", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WorldBossStamina_Buy", new GUIMgr.ButtonEvent(WorldBossStamina_Buy));
            App.game.guiMgr.RegisterEvent("WorldBossStamina_Cancel", new GUIMgr.ButtonEvent(WorldBossStamina_Cancel));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WorldBossStamina_Buy");
            App.game.guiMgr.UnRegisterEvent("WorldBossStamina_Cancel");
        }

        public override void Start()
        {
            base.Start();
            Boomlagoon.JSON.JSONObject newJsonObj = Boomlagoon.JSON.JSONObject.Parse(MsgActivities.getJasonAryByType(21));
            Boomlagoon.JSON.JSONArray staminaArr = newJsonObj.GetArray("stamina");
            if (staminaArr != null)
            {
                string goldStr = string.Empty;
                string moneyStr = string.Empty;

                // An element may be a string or a number, so an empty Str falls back to Number.
                // Element 3 becomes the first argument of text 21000077 and element 0 the second.
                if (string.IsNullOrEmpty(staminaArr[3].Str))
                {
                    moneyStr = staminaArr[3].Number.ToString();
                }
                else
                {
                    moneyStr = staminaArr[3].Str;
                }
                
                if (string.IsNullOrEmpty(staminaArr[0].Str))
                {
                    goldStr = staminaArr[0].Number.ToString();
                }
                else
                {
                    goldStr = staminaArr[0].Str;
                }

                WorldBossStamina.Instance.SetShowLabel(App.game.multiLangMgr.GetText(21000077, moneyStr, goldStr));
            }
        }

        public override void Update()
        {
            base.Update();
        }

        void WorldBossStamina_Buy(string msg)
        {
            MsgBoss.SendWorldBossStaminaBuy(21);
        }

        void WorldBossStamina_Cancel(string msg)
        {
            Close();
        }

        /// <summary>
        /// Closing and unregistering happen together, so the next Register call starts a fresh
        /// frame.
        /// </summary>
        public void Close()
        {
            App.game.guiMgr.CloseFrame("WorldBossStamina");
            UnRegister();
        }
    }
}
