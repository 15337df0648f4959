using UnityEngine;
using card;

namespace Seed
{
	/// <summary>
	/// Card table: up to 16 partner cards laid out face up, the treats that add cards and the
	/// draw. Card slots are the children "card0".."card15" of Camera/Panel/Cards, each with a
	/// DynamicTexture; the treats are the TreatItem rows, matched by their id to the treat type.
	/// </summary>
	class CardFrame : GUIFrame
	{
		public static CardFrame Instance = null;
		
		private const int maxCard = 16;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<CardFrame>("Card");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Card", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Card_Close", Card_Close);
			App.game.guiMgr.RegisterEvent("Card_Extract", Card_Extract);
			App.game.guiMgr.RegisterEvent("Card_Partner", Card_Partner);
			App.game.guiMgr.RegisterEvent("Card_Treat", Card_Treat);
			App.game.guiMgr.RegisterEvent("Card_TreatTen", Card_TreatTen);
			App.game.guiMgr.RegisterEvent("CardFinishEvent", CardFinishEvent);
			App.game.guiMgr.RegisterCloseEvent("Card", Card_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Card_Close");
			App.game.guiMgr.UnRegisterEvent("Card_Extract");
			App.game.guiMgr.UnRegisterEvent("Card_Partner");
			App.game.guiMgr.UnRegisterEvent("Card_Treat");
			App.game.guiMgr.UnRegisterEvent("Card_TreatTen");
			App.game.guiMgr.UnRegisterEvent("CardFinishEvent");
			App.game.guiMgr.UnRegisterCloseEvent("Card");
		}
		
		private void Card_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("Card");
			UnRegister();
		}
		
		private void Card_Extract(string msg)
		{
			MsgCard.SendExtractCard();
		}
		
		// The partners that protect the player.
		private void Card_Partner(string msg)
		{
			MsgCard.SendFindCardInfo();
		}
		
		/// <summary>
		/// msg is the treat type.
		/// </summary>
		private void Card_Treat(string msg)
		{
			Treat(int.Parse(msg), 1);
		}
		
		private void Card_TreatTen(string msg)
		{
			Treat(int.Parse(msg), 10);
		}
		
		/// <summary>
		/// A treat that is not unlocked yet is paid with gold.
		/// </summary>
		private void Treat(int type, int num)
		{
			if (CardMgr.Instance.IsMaxCard())
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(12033));
				return;
			}
			TreatInfo info = CardMgr.Instance.GetTreatByType(type);
			MsgCard.SendBanquets((BanquetsType)type, num, info == null || !info.bState);
		}
		
		// Sent once the table is filled, for the guide.
		private void CardFinishEvent(string msg)
		{
		}
		
		public void SendEvent()
		{
			App.game.guiMgr.sendEvnet("CardFinishEvent", string.Empty);
		}
		
		private Transform GetSlot(int index)
		{
			return Root.transform.FindChild("Camera/Panel/Cards/card" + index);
		}
		
		private void SetSlot(int index, CardTemp temp)
		{
			Transform slot = GetSlot(index);
			s_card_partner_info.s_card_partner_info_data data = temp == null ? null : s_card_partner_info.GetDataById(temp.id);
			slot.gameObject.SetActive(data != null);
			if (data != null)
			{
				slot.GetComponent<DynamicTexture>().SetTexture(data.cardModel);
				// Drawn cards (state 1) are greyed.
				slot.GetComponent<DynamicTexture>().mColor = temp.state == 1 ? Color.grey : Color.white;
			}
		}
		
		/// <summary>
		/// Lays out every card on the table.
		/// </summary>
		public void UpdateCard()
		{
			for (int i = 0; i < maxCard; i++)
			{
				SetSlot(i, CardMgr.Instance.GetCardByIndex(i));
			}
			UpdateUseInfo();
		}
		
		/// <summary>
		/// Shows a card a treat has just added.
		/// </summary>
		public void UpdateCardByInfo(CardTemp temp)
		{
			for (int i = 0; i < CardMgr.Instance.GetCardCount(); i++)
			{
				if (CardMgr.Instance.GetCardByIndex(i) == temp)
				{
					SetSlot(i, temp);
				}
			}
			UpdateUseInfo();
		}
		
		/// <summary>
		/// Shows the drawn state of every card before the table is replaced.
		/// </summary>
		public void UpdateCardAll()
		{
			for (int i = 0; i < CardMgr.Instance.GetCardCount(); i++)
			{
				SetSlot(i, CardMgr.Instance.GetCardByIndex(i));
			}
		}
		
		public void ClearCard()
		{
			for (int i = 0; i < maxCard; i++)
			{
				SetSlot(i, null);
			}
		}
		
		/// <summary>
		/// Shows the number of free places on the table.
		/// </summary>
		public void UpdateUseInfo()
		{
			Root.transform.FindChild("Camera/Panel/free").GetComponent<UILabel>().text = CardMgr.Instance.GetCardNoneCount().ToString();
		}
		
		/// <summary>
		/// bFirst marks a treat that has just been unlocked; its effect plays.
		/// </summary>
		public void UpdateTreatItem(TreatInfo info, bool bFirst)
		{
			foreach (TreatItem item in Root.GetComponentsInChildren<TreatItem>(true))
			{
				if (item.id == info.type)
				{
					item.SetCount(info.num);
					item.SetState(info.bState);
					item.LockBg.enabled = !info.bState;
					item.Effect.SetActive(bFirst);
				}
			}
		}
		
		public void UpdateTreatItems()
		{
			for (int i = 0; i < CardMgr.Instance.GetTreatListCount(); i++)
			{
				UpdateTreatItem(CardMgr.Instance.GetTreatByIndex(i), false);
			}
		}
	}
}
