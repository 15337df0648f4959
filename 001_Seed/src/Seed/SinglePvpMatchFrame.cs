/*
 * Shows the waiting panel while a single PVP match is sought: Update adds frame time to matchtime
 * and writes it formatted into MatchTime each frame, Init shows the server's average wait, and
 * Cancel sends a stop-match request before unregistering the frame.
 */
using UnityEngine;
using lib;

namespace Seed
{
	internal class SinglePvpMatchFrame : GUIFrame
	{
		
		public static SinglePvpMatchFrame Instance = null;
		
		public static void Register(bool isopen = false) { 
			App.game.guiMgr.RegisterFrame<SinglePvpMatchFrame>("SinglePvpMatch"); 
			if (isopen)
				App.game.guiMgr.ShowFrame("SinglePvpMatch", false); 
		}
		public static void UnRegister() { App.game.guiMgr.UnRegisterFrame("SinglePvpMatch", false); }
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePvpMatch_Cancel", SinglePvpMatch_Cancel);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePvpMatch_Cancel");
		}
		
		/// <summary>
		/// Neither Init nor Cancel resets it; it only grows while Update runs.
		/// </summary>
		private float matchtime;

		public override void Start()
		{
			base.Start();
		}
	
		public override void Update()
		{
			base.Update();
			matchtime += Time.deltaTime;
			
			// The cast truncates, so 59.9 seconds shows as 59.
			string str = CommonTools.FormatTime((int)matchtime);
			
			SinglePvpMatch.Instance.MatchTime.text = str;
		}
		
		private void SinglePvpMatch_Cancel(string msg)
		{
			MsgPVP.SendSingleStartMatch(false);
			UnRegister();
		}
		
	
		public void Init(int averageMatchTime)
		{
			SinglePvpMatch.Instance.AverageTime.text = CommonTools.FormatTime(averageMatchTime);
		}
	}
}
