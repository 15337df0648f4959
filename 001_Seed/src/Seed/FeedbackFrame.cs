using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The player's feedback form; nothing shows it, and its reply clears the typed text.
	/// </summary>
	class FeedbackFrame : GUIFrame
	{
		public static FeedbackFrame Instance = null;
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Feedback", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		
		public void Reset()
		{
			Root.transform.FindChild("Camera/Panel/Center/content").GetComponent<UIInput>().value = string.Empty;
		}
	}
}
