/*
 * Hosts the notice view under the "Notice" frame name. AddNotice registers and shows the frame
 * when no instance is live, then passes the message to the Notice view. UnRegister closes the
 * frame before unregistering it.
 */
using UnityEngine;

namespace Seed
{
	class NoticeFrame : GUIFrame
	{		
		public static NoticeFrame Instance = null;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<NoticeFrame>("Notice");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("Notice", false);
			}
		}
		public static void UnRegister()
		{
			App.game.guiMgr.CloseFrame("Notice");
			App.game.guiMgr.UnRegisterFrame("Notice", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		public static void AddNotice(string msg)
		{
			if (Instance == null)
			{
				Register(true);
			}
			
			Notice.Instance.AddNotice(msg);
		}
	}
}
