using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The rooms open for a single player stage; roomTitle, the stage's name, is set by the stage
	/// screen before this opens.
	/// </summary>
	class SinglePVERoomListFrame : GUIFrame
	{
		public static SinglePVERoomListFrame Instance = null;
		public static string roomTitle = string.Empty;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePVERoomList_Close", SinglePVERoomList_Close);
			App.game.guiMgr.RegisterCloseEvent("SinglePVERoomList", SinglePVERoomList_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePVERoomList_Close");
			App.game.guiMgr.UnRegisterCloseEvent("SinglePVERoomList");
		}
		
		public override void Start()
		{
			base.Start();
			SinglePVERoomList.Instance.title.text = roomTitle;
		}
		
		private void SinglePVERoomList_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("SinglePVERoomList");
			App.game.guiMgr.UnRegisterFrame("SinglePVERoomList", false);
		}
	}
}
