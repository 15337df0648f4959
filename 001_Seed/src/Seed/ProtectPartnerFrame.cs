using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The partners that protect the player: each PartnerItem slot under the root shows one partner
	/// in use; clicking a slot opens the partner bag to swap it, its buttons the partner's level-up
	/// and fly-up.
	/// </summary>
	class ProtectPartnerFrame : GUIFrame
	{
		public static ProtectPartnerFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ProtectPartnerFrame>("ProtectPartner");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ProtectPartner", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ProtectPartner_Close", ProtectPartner_Close);
			App.game.guiMgr.RegisterEvent("ProtectPartner_ClickItem", ProtectPartner_ClickItem);
			App.game.guiMgr.RegisterEvent("ProtectPartner_Swallow", ProtectPartner_Swallow);
			App.game.guiMgr.RegisterEvent("ProtectPartner_FlyUp", ProtectPartner_FlyUp);
			App.game.guiMgr.RegisterCloseEvent("ProtectPartner", ProtectPartner_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ProtectPartner_Close");
			App.game.guiMgr.UnRegisterEvent("ProtectPartner_ClickItem");
			App.game.guiMgr.UnRegisterEvent("ProtectPartner_Swallow");
			App.game.guiMgr.UnRegisterEvent("ProtectPartner_FlyUp");
			App.game.guiMgr.UnRegisterCloseEvent("ProtectPartner");
		}
		
		private void ProtectPartner_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("ProtectPartner");
			UnRegister();
		}
		
		/// <summary>
		/// msg is the slot index.
		/// </summary>
		private void ProtectPartner_ClickItem(string msg)
		{
			int index = int.Parse(msg);
			CardMgr.Instance.CurProtectIndex = index;
			CardMgr.Instance.CurPartnerID = Root.GetComponentsInChildren<PartnerItem>(true)[index].id;
			PartnerBagFrame.Register();
			App.game.guiMgr.ShowFrame("PartnerBag", false);
		}
		
		/// <summary>
		/// msg is the slot index: its partner levels up.
		/// </summary>
		private void ProtectPartner_Swallow(string msg)
		{
			CardMgr.Instance.CurPartnerID = Root.GetComponentsInChildren<PartnerItem>(true)[int.Parse(msg)].id;
			SwallowFrame.Register();
			App.game.guiMgr.ShowFrame("Swallow", false);
		}
		
		/// <summary>
		/// msg is the slot index: its partner flies up.
		/// </summary>
		private void ProtectPartner_FlyUp(string msg)
		{
			CardMgr.Instance.CurPartnerID = Root.GetComponentsInChildren<PartnerItem>(true)[int.Parse(msg)].id;
			FlyUpFrame.Register();
			App.game.guiMgr.ShowFrame("FlyUp", false);
		}
		
		/// <summary>
		/// Fills the slots with the partners in use, in list order; slots left over are emptied.
		/// </summary>
		public void UpdatePartners()
		{
			PartnerItem[] slots = Root.GetComponentsInChildren<PartnerItem>(true);
			int slot = 0;
			for (int i = 0; i < CardMgr.Instance.GetPartnerCount() && slot < slots.Length; i++)
			{
				PartnerInfo info = CardMgr.Instance.GetPartnerInfoByIndex(i);
				s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
				if (!info.is_use || data == null)
				{
					continue;
				}
				PartnerItem item = slots[slot++];
				item.ItemID = slot - 1;
				item.id = info.severid;
				item.SetIcon(data.cardModel);
				item.SetBgIcon(data.cardBackground);
				item.SetStar(data.starNum, data.starIcon);
				item.Setlvl(info.level);
				item.SetName(App.game.multiLangMgr.GetText(data.wordName));
				item.propText.text = App.game.multiLangMgr.GetText(data.wordShow);
			}
			for (; slot < slots.Length; slot++)
			{
				slots[slot].id = 0;
				slots[slot].SetIcon(string.Empty);
				slots[slot].SetBgIcon(CommonTools.GetItemEmptyBg());
			}
		}
		
		/// <summary>
		/// A partner was swapped in.
		/// </summary>
		public void UpdateState()
		{
			UpdatePartners();
		}
	}
}
