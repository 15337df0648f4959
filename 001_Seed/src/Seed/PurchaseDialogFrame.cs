using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Asks the player to confirm a purchase: details, title, the price with its currency icon.
	/// Confirming calls back the buyer, which closes the dialog once the purchase is answered.
	/// </summary>
	class PurchaseDialogFrame : GUIFrame
	{
		public static PurchaseDialogFrame Instance = null;
		
		private PurchaseCallBack callBack;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<PurchaseDialogFrame>("PurchaseDialog");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("PurchaseDialog", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("PurchaseDialog_Sure", PurchaseDialog_Sure);
			App.game.guiMgr.RegisterEvent("PurchaseDialog_Cancel", PurchaseDialog_Cancel);
			App.game.guiMgr.RegisterCloseEvent("PurchaseDialog", PurchaseDialog_Cancel);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("PurchaseDialog_Sure");
			App.game.guiMgr.UnRegisterEvent("PurchaseDialog_Cancel");
			App.game.guiMgr.UnRegisterCloseEvent("PurchaseDialog");
		}
		
		private void PurchaseDialog_Sure(string msg)
		{
			callBack();
		}
		
		private void PurchaseDialog_Cancel(string msg)
		{
			App.game.guiMgr.CloseFrame("PurchaseDialog");
			UnRegister();
		}
		
		/// <summary>
		/// Opens the dialog, or refills it when it is open; the icon is shown iconWidth by
		/// iconHeight.
		/// </summary>
		public static void Purchase(string details, string title, string priceTitle, string price, string icon, int iconWidth, int iconHeight, PurchaseCallBack callBack)
		{
			if (Instance == null)
			{
				Register();
			}
			App.game.guiMgr.ShowFrame("PurchaseDialog", true);
			Instance.callBack = callBack;
			
			Transform panel = Instance.Root.transform.FindChild("Camera/Panel/Center");
			panel.FindChild("details").GetComponent<UILabel>().text = details;
			panel.FindChild("title").GetComponent<UILabel>().text = title;
			panel.FindChild("priceTitle").GetComponent<UILabel>().text = priceTitle;
			panel.FindChild("price").GetComponent<UILabel>().text = price;
			UISprite iconSprite = panel.FindChild("icon").GetComponent<UISprite>();
			iconSprite.spriteName = icon;
			iconSprite.width = iconWidth;
			iconSprite.height = iconHeight;
		}
	}
}
