/*
 * Registers and at once shows the "Battle_PVP_Score" frame, keeps the live instance in a static
 * field while its events are registered, and logs when it starts.
 */
using UnityEngine;

namespace Seed
{
	class BattlePVPScoreFrame : GUIFrame
	{

		/// <summary>
		/// Null whenever the frame's events are not registered.
		/// </summary>
		public static BattlePVPScoreFrame Instance = null;
		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<BattlePVPScoreFrame>("Battle_PVP_Score");
			App.game.guiMgr.ShowFrame("Battle_PVP_Score",false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Battle_PVP_Score",false);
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
			base.Start ();
			Debuger.Log("-----------> BattlePVPScoreFrame");
		}
		
		public override void Update()
		{
			base.Update();
		}
	}
}
