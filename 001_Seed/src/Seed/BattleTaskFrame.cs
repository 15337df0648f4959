/*
 * Registers and at once shows the "BattleTask" frame, keeps the live instance in a static field
 * while its events are registered, and closes it on request.
 */
using UnityEngine;

namespace Seed
{
	class BattleTaskFrame : GUIFrame
	{

		public static BattleTaskFrame Instance = null;
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<BattleTaskFrame>("BattleTask");
			App.game.guiMgr.ShowFrame("BattleTask",false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("BattleTask",false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			}

        /// <summary>
        /// Closes the frame before dropping its registration, the same order the result screen
        /// uses.
        /// </summary>
        public void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("BattleTask");
            UnRegister();
        }

		public override void Start()
		{
			base.Start ();
		}
		
		public override void Update()
		{
			base.Update();
		}
	}
}
