/*
 * Registers a GUI frame named BossShout and exposes the live frame through Instance between
 * RegisterEvents and UnRegisteEvents. The frame closes showTime seconds after the latest Shout.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The line a boss shouts, shown for a few seconds.
	/// </summary>
	class BossShoutFrame : GUIFrame
	{
		public static BossShoutFrame Instance = null;
		
		private const float showTime = 3f;
		private float remainTime = 0;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<BossShoutFrame>("BossShout");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("BossShout", false);
			}
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		
		public override void Update()
		{
			base.Update();
			if (remainTime > 0)
			{
				remainTime -= Time.deltaTime;
				// Closes only once: after the timer crosses zero the outer check fails until Shout
				// sets it again, and a new Shout restarts the full three seconds.
				if (remainTime <= 0)
				{
					App.game.guiMgr.CloseFrame("BossShout");
				}
			}
		}
		
		public void Shout(string words)
		{
			Root.transform.FindChild("Camera/Panel/Center/words").GetComponent<UILabel>().text = words;
			remainTime = showTime;
		}
	}
}
