using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Sends the player's feedback: a type chosen from the popup list and the text typed.
	/// </summary>
	class FeedbackFrame : GUIFrame
	{
		public static FeedbackFrame Instance = null;
		
		private int type = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<FeedbackFrame>("Feedback");
			App.game.guiMgr.ShowFrame("Feedback", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Feedback", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Feedback_Close", Feedback_Close);
			App.game.guiMgr.RegisterEvent("Feedback_Type", Feedback_Type);
			App.game.guiMgr.RegisterEvent("Feedback_Send", Feedback_Send);
			App.game.guiMgr.RegisterCloseEvent("Feedback", Feedback_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Feedback_Close");
			App.game.guiMgr.UnRegisterEvent("Feedback_Type");
			App.game.guiMgr.UnRegisterEvent("Feedback_Send");
			App.game.guiMgr.UnRegisterCloseEvent("Feedback");
		}
		
		private UIInput Content
		{
			get { return Root.transform.FindChild("Camera/Panel/Center/content").GetComponent<UIInput>(); }
		}
		
		private void Feedback_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("Feedback");
			UnRegister();
		}
		
		/// <summary>
		/// msg is the index of the feedback type.
		/// </summary>
		private void Feedback_Type(string msg)
		{
			type = int.Parse(msg);
		}
		
		private void Feedback_Send(string msg)
		{
			if (string.IsNullOrEmpty(Content.value))
			{
				return;
			}
			MsgProfile.SendFeedback(type, Content.value);
		}
		
		/// <summary>
		/// Clears the form once the feedback was received.
		/// </summary>
		public void Reset()
		{
			type = 0;
			Content.value = string.Empty;
		}
	}
}
