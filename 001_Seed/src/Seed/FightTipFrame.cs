using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Combat power change tip: old and new power and the gain, under the head of the player (1)
	/// or of the pet (2). It closes itself after a few seconds.
	/// </summary>
	class FightTipFrame : GUIFrame
	{
		public static FightTipFrame Instance = null;
		
		private const float showTime = 2f;
		private float remainTime = 0;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<FightTipFrame>("FightTip");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("FightTip", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("FightTip", false);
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
				if (remainTime <= 0)
				{
					App.game.guiMgr.CloseFrame("FightTip");
					UnRegister();
				}
			}
		}
		
		private Transform Panel
		{
			get { return Root.transform.FindChild("Camera/Panel/Center"); }
		}
		
		public void ShowTip(int oldPower, int newPower)
		{
			Panel.FindChild("old").GetComponent<UILabel>().text = oldPower.ToString();
			Panel.FindChild("new").GetComponent<UILabel>().text = newPower.ToString();
			Panel.FindChild("add").GetComponent<UILabel>().text = (newPower - oldPower).ToString();
			remainTime = showTime;
		}
		
		/// <summary>
		/// head 1 is the player's own power, 2 the pet's.
		/// </summary>
		public void SetHead(int head)
		{
			Panel.FindChild("head1").gameObject.SetActive(head == 1);
			Panel.FindChild("head2").gameObject.SetActive(head == 2);
		}
	}
}
