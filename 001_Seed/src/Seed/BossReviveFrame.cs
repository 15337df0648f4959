using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Revive dialog of the world boss fight: revive at once for diamonds, or wait out the
	/// countdown for a free revive.
	/// </summary>
	class BossReviveFrame : GUIFrame
	{
		public static BossReviveFrame Instance = null;
		
		private float remainTime = -1;
		private int step = 1;
		private float timer = 0;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<BossReviveFrame>("BossRevive");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("BossRevive", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("BossRevive", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("BossRevive_Diamond", BossRevive_Diamond);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("BossRevive_Diamond");
		}
		
		/// <summary>
		/// Counts down by step each second; at zero the free revive is sent once.
		/// </summary>
		public override void Update()
		{
			base.Update();
			if (remainTime <= 0)
			{
				return;
			}
			timer += Time.deltaTime;
			if (timer >= 1)
			{
				timer--;
				remainTime -= step;
				GetLabel("time").text = ((int)System.Math.Max(remainTime, 0)).ToString();
				if (remainTime <= 0)
				{
					MsgBoss.SendWorldBossRevive(false);
				}
			}
		}
		
		private void BossRevive_Diamond(string msg)
		{
			MsgBoss.SendWorldBossRevive(true);
		}
		
		private UILabel GetLabel(string name)
		{
			return Root.transform.FindChild("Camera/Panel/Center/" + name).GetComponent<UILabel>();
		}
		
		public void SetTime(int time, int step)
		{
			remainTime = time;
			this.step = step;
			timer = 0;
			GetLabel("time").text = time.ToString();
		}
		
		public void SetNeedMoney(string money)
		{
			GetLabel("money").text = money;
		}
		
		public void SetNeedStamina(string stamina)
		{
			GetLabel("stamina").text = stamina;
		}
	}
}
