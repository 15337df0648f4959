/*
 * Holds the title id passed in by showTalk and, when the finish button is pressed, starts that
 * title's NPC dialogue through CounterpartEnterFrame.NpcTalk before closing itself.
 * CounterpartEnterFrame therefore has to be registered while this frame is open.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>功勋Npc谈话</summary>
    internal class CounterpartTalkFrame : GUIFrame
    {
        /// <summary>
        /// Filled in by showTalk, and read only when the finish button is pressed.
        /// </summary>
        private int titleID;

        public static CounterpartTalkFrame Instance;


        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CounterpartTalkFrame>("CounterpartTalk");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CounterpartTalk");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CounterpartTalk_Finish", new GUIMgr.ButtonEvent(CounterpartTalk_Finish));
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("CounterpartTalk_Finish");
            Instance = null;
            CounterpartTalk.Instance = null;
        }

        private void CounterpartTalk_Finish(string msg)
        {
            // CounterpartEnterFrame.Instance must not be null here. The dialogue frame is opened
            // before this one closes.
            CounterpartEnterFrame.Instance.NpcTalk(titleID);
            close();
        }

        private void close() {
            App.game.guiMgr.CloseFrame("CounterpartTalk");
            UnRegister();
        }

        public void showTalk(int TitleID,string titleNo,string titleName)
        {
            titleID = TitleID;
            CounterpartTalk.Instance.setTitleNo(titleNo);
            CounterpartTalk.Instance.setTitleName(titleName);
        }
    }
}
