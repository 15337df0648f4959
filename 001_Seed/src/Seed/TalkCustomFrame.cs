/*
 * A thin frame over the TalkCustom view. Outside code sets finishTalk, which runs when the
 * TalkCustom_Finish event arrives, and calls setColorTween and setEvent, which pass straight
 * through to TalkCustom.Instance.
 */
using UnityEngine;
using DG.Tweening;

namespace Seed
{
	class TalkCustomFrame : GUIFrame 
	{

        public delegate void delegateFinishTalk(); //完整的对话
        public delegateFinishTalk finishTalk;

        public TalkCustomFrame()
		{

		}

		public static TalkCustomFrame Instance = null;
		
		public static void Register()
		{
            App.game.guiMgr.RegisterFrame<TalkCustomFrame>(GUIFrameID.FrameID_TalkCustom);
		}
		
		public static void UnRegister()
		{
            App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_TalkCustom);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent(EnumTrigger.TalkCustom_Finish, TalkCustom_Finish);
		}

		/// <summary>
		/// Clearing CounterpartTalk.Instance here ties that singleton's lifetime to this frame's
		/// registration.
		/// </summary>
		public override void UnRegisteEvents()
		{
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.TalkCustom_Finish);

            Instance = null;
            CounterpartTalk.Instance = null;
		}

		private void TalkCustom_Finish(string msg)
		{
            // finishTalk may be unset, so it is checked before the call.
            if (finishTalk != null)
            {
                finishTalk();
            }
		}
		
		private void close()
		{
            App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_TalkCustom);
			UnRegister();
		}

        public void setColorTween(Color colorFrom, Color colorTo, float delay, float duration, bool enable)
        {
            TalkCustom.Instance.setTween(colorFrom, colorTo, delay, duration, enable);
        }

        public void setEvent(string name, string msg)
        {
            TalkCustom.Instance.setEvent(name, msg);
        }
	}
}
