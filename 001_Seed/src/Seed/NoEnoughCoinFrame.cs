/*
 * Shows a not-enough-coin popup under the "NoEnoughCoin" frame name. Register always shows the
 * frame, and Start then sets the view's recharge button ButtonEnable to false. The recharge
 * handler requests the first-recharge list and then closes through the close handler. That handler
 * also serves the close button and the manager's close event, closing the frame and unregistering
 * it.
 */
using UnityEngine;

namespace Seed
{
	class NoEnoughCoinFrame : GUIFrame
	{
		public static NoEnoughCoinFrame Instance = null;
		
		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<NoEnoughCoinFrame>("NoEnoughCoin");
			App.game.guiMgr.ShowFrame("NoEnoughCoin", false);
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("NoEnoughCoin", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			
			App.game.guiMgr.RegisterEvent("NoEnoughCoin_Recharge", NoEnoughCoin_Recharge);
			App.game.guiMgr.RegisterEvent("NoEnoughCoin_Close", NoEnoughCoin_Close);

			App.game.guiMgr.RegisterCloseEvent("NoEnoughCoin", NoEnoughCoin_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("NoEnoughCoin_Recharge");
			App.game.guiMgr.UnRegisterEvent("NoEnoughCoin_Close");

			App.game.guiMgr.UnRegisterCloseEvent("NoEnoughCoin");
		}

		public override void Start()
		{
			base.Start();
			NoEnoughCoin.Instance.rechargebutton.ButtonEnable = false;
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		//点击充值
		void NoEnoughCoin_Recharge(string msg)
		{
			MsgPayment.RequestFirstRechargeList();
			NoEnoughCoin_Close(string.Empty);
		}
		
		//点击关闭
		void NoEnoughCoin_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("NoEnoughCoin");
			NoEnoughCoinFrame.UnRegister();
		}
	}
}
