/*
 * Wraps the boss-appearance effect frame: Register can show it at once, UnRegister closes it
 * before unregistering, and SetBossName writes the name into the view's label. Instance is set in
 * RegisterEvents and cleared in UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
	class EffectBossBornFrame : GUIFrame
	{
		public static EffectBossBornFrame Instance = null;
		
		#region 初始化设置
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<EffectBossBornFrame>("EffectBossBorn");
			if (isShow) {
				App.game.guiMgr.ShowFrame("EffectBossBorn");
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.CloseFrame("EffectBossBorn");
			App.game.guiMgr.UnRegisterFrame("EffectBossBorn");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		#endregion
		
		#region 循环方法
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		#endregion
		
		#region 业务逻辑
		public void SetBossName(string name)
		{
			EffectBossBorn.Instance.BossName.text = name;
		}
		#endregion
	}
}
