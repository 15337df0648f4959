/*
 * Client messages for the card feature: card draws, banquets kept as treat slots, and partner
 * cards with use, level-up and power-up. Send methods call StartConnect and serialize a card
 * protobuf request with 24 as the first MsgIdSplice argument. Each response deserializes its
 * reply, updates CardMgr.Instance, refreshes the frame that shows that data, and then calls
 * EndConnect. CardMgr holds the shared state: the temp card list, the treat slots and the partner
 * list. Level-up and power-up requests are built from partners whose state is 1, and both replies
 * reset partner states with SetPartnerStateNone.
 */
using System;
using card;

namespace Seed
{
	internal class MsgCard
	{
		public MsgCard()
		{
		}

		public static void FindCardTemp()
		{
			ConnectingFrame.StartConnect(string.Empty);
			FindCardTemp findCardTemp = new FindCardTemp();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(findCardTemp);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 2), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void FindCardTempResponse(NetMsg msg)
		{
			// The Card frame is registered and shown before the reply is read. The empty response
			// created here is replaced by the deserialized one.
			FindCardTempResponse findCardTempResponse = new FindCardTempResponse();
			CardFrame.Register();
			App.game.guiMgr.ShowFrame("Card", false);
			findCardTempResponse = SysUtil.DeserializeProtobuf<FindCardTempResponse>(msg.Value);
			// The temp card list is cleared and rebuilt from card_ids, so it holds exactly the
			// server's ids.
			CardMgr.Instance.ClearCardTemp();
			for (int i = 0; i < findCardTempResponse.card_ids.Count; i++)
			{
				CardTemp cardTemp = new CardTemp();
				cardTemp.id = findCardTempResponse.card_ids[i];
				CardMgr.Instance.AddCardTemp(cardTemp);
			}
			CardFrame.Instance.UpdateCard();
			bool flag = false;
			bool flag2 = false;
			// Fills five treat slots. A missing slot 0 becomes type 1, num 0, enabled. A missing
			// slot j from 1 to 4 copies banquets_list[j - 1] if that entry exists; otherwise it
			// becomes type j + 1, num 0, disabled. With two banquets, slots 1 and 2 copy them, and
			// slots 3 and 4 become types 4 and 5, disabled.
			for (int j = 0; j < 5; j++)
			{
				flag = false;
				TreatInfo treatInfo = CardMgr.Instance.GetTreatByIndex(j);
				if (treatInfo == null)
				{
					treatInfo = new TreatInfo();
					if (j == 0)
					{
						treatInfo.type = j + 1;
						treatInfo.num = 0;
						treatInfo.bState = true;
						CardMgr.Instance.AddTreat(treatInfo);
					}
					else if (j - 1 < findCardTempResponse.banquets_list.Count)
					{
						treatInfo.type = (int)findCardTempResponse.banquets_list[j - 1].type;
						treatInfo.num = findCardTempResponse.banquets_list[j - 1].number;
						// flag marks a slot being filled from a banquet for the first time and is
						// passed to UpdateTreatItem.
						if (!treatInfo.bfirst)
						{
							treatInfo.bfirst = true;
							flag = true;
						}
						treatInfo.bState = true;
						CardMgr.Instance.AddTreat(treatInfo);
					}
					else
					{
						treatInfo.type = j + 1;
						treatInfo.num = 0;
						treatInfo.bState = false;
						CardMgr.Instance.AddTreat(treatInfo);
					}
					CardFrame.Instance.UpdateTreatItem(treatInfo, flag);
				}
				else
				{
					// An existing slot updates the treat whose type matches banquets_list[j]
					// (index j here, not j - 1) and enables it. flag2 then stays true, so
					// UpdateTreatItems runs on this pass and every later one.
					flag2 = true;
					if (j < findCardTempResponse.banquets_list.Count)
					{
						TreatInfo treatByType = CardMgr.Instance.GetTreatByType((int)findCardTempResponse.banquets_list[j].type);
						if (treatByType != null)
						{
							treatByType.num = findCardTempResponse.banquets_list[j].number;
							treatByType.bState = true;
						}
					}
				}
				if (flag2)
				{
					CardFrame.Instance.UpdateTreatItems();
				}
			}
			CardFrame.Instance.SendEvent();
			ConnectingFrame.EndConnect();
		}

		/// <summary>
		/// The banquet type, its count and whether gold is used go into the request.
		/// BanquetsResponse ends the connecting state.
		/// </summary>
		public static void SendBanquets(BanquetsType type, int num, bool needgold)
		{
			ConnectingFrame.StartConnect(string.Empty);
			Banquets banquets = new Banquets();
			banquets.type = type;
			banquets.number = num;
			banquets.is_gold = needgold;
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(banquets);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 6), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void BanquetsResponse(NetMsg msg)
		{
			BanquetsResponse banquetsResponse = new BanquetsResponse();
			banquetsResponse = SysUtil.DeserializeProtobuf<BanquetsResponse>(msg.Value);
			// Each added id becomes a new temp card that is stored and then drawn on its own,
			// without clearing the existing list.
			for (int i = 0; i < banquetsResponse.add_list.Count; i++)
			{
				CardTemp cardTemp = new CardTemp();
				cardTemp.id = banquetsResponse.add_list[i];
				CardMgr.Instance.AddCardTemp(cardTemp);
				CardFrame.Instance.UpdateCardByInfo(cardTemp);
			}
			CardMgr.Instance.UpdateTreatState(banquetsResponse.true_num, banquetsResponse.next_number);
			ConnectingFrame.EndConnect();
		}

		public static void SendExtractCard()
		{
			ConnectingFrame.StartConnect(string.Empty);
			ExtractCard extractCard = new ExtractCard();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(extractCard);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 4), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void ExtractCardResponse(NetMsg msg)
		{
			ExtractCardResponse extractCardResponse = new ExtractCardResponse();
			extractCardResponse = SysUtil.DeserializeProtobuf<ExtractCardResponse>(msg.Value);
			// When the reply holds as many ids as there are cards already, message 12033 is shown
			// and no card state changes.
			if (CardMgr.Instance.GetCardCount() == extractCardResponse.card_ids.Count)
			{
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(12033, null), string.Empty, null, false);
				ConnectingFrame.EndConnect();
				return;
			}
			// Cards named in the reply are marked with state 1 and redrawn first. The temp list is
			// then replaced with exactly those ids.
			for (int i = 0; i < extractCardResponse.card_ids.Count; i++)
			{
				CardTemp cardById = CardMgr.Instance.GetCardById(extractCardResponse.card_ids[i]);
				if (cardById != null)
				{
					cardById.state = 1;
				}
			}
			CardFrame.Instance.UpdateCardAll();
			CardMgr.Instance.ClearCardTemp();
			for (int j = 0; j < extractCardResponse.card_ids.Count; j++)
			{
				CardTemp cardTemp = new CardTemp();
				cardTemp.id = extractCardResponse.card_ids[j];
				CardMgr.Instance.AddCardTemp(cardTemp);
			}
			CardFrame.Instance.UpdateCard();
			ConnectingFrame.EndConnect();
		}

		public static void SendFindCardInfo()
		{
			ConnectingFrame.StartConnect(string.Empty);
			FindCardInfo findCardInfo = new FindCardInfo();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(findCardInfo);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 8), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void FindCardInfoReponse(NetMsg msg)
		{
			FindCardInfoResponse findCardInfoResponse = new FindCardInfoResponse();
			findCardInfoResponse = SysUtil.DeserializeProtobuf<FindCardInfoResponse>(msg.Value);
			// CurPartnerID is reset to 0 and the partner list is cleared before the reply's list
			// is copied in.
			CardMgr.Instance.CurPartnerID = 0L;
			ProtectPartnerFrame.Register();
			App.game.guiMgr.ShowFrame("ProtectPartner", false);
			CardMgr.Instance.ClearPartners();
			for (int i = 0; i < findCardInfoResponse.list.Count; i++)
			{
				PartnerInfo partnerInfo = new PartnerInfo();
				partnerInfo.severid = findCardInfoResponse.list[i].id;
				partnerInfo.id = findCardInfoResponse.list[i].card_id;
				partnerInfo.level = findCardInfoResponse.list[i].level;
				partnerInfo.level_exp = findCardInfoResponse.list[i].level_exp;
				partnerInfo.power_exp = findCardInfoResponse.list[i].power_exp;
				partnerInfo.is_use = findCardInfoResponse.list[i].is_use;
				// The temp level, level exp and power exp start equal to the stored values.
				partnerInfo.templevel = partnerInfo.level;
				partnerInfo.level_tempexp = partnerInfo.level_exp;
				partnerInfo.power_tempexp = partnerInfo.power_exp;
				s_card_partner_info.s_card_partner_info_data s_card_partner_info_data = s_card_partner_info.GetDataById(partnerInfo.id);
				// Without a s_card_partner_info row, power, temppower, type, levellimit and
				// quality are not set here.
				if (s_card_partner_info_data != null)
				{
					partnerInfo.power = s_card_partner_info_data.quality;
					partnerInfo.temppower = partnerInfo.power;
					partnerInfo.type = s_card_partner_info_data.partnerType;
					partnerInfo.levellimit = s_card_partner_info_data.strengthenLevelUp;
					partnerInfo.quality = s_card_partner_info_data.quality;
				}
				CardMgr.Instance.AddPartner(partnerInfo);
			}
			// Sort runs once after all partners are added and before the frame draws them.
			CardMgr.Instance.Sort();
			ProtectPartnerFrame.Instance.UpdatePartners();
			ConnectingFrame.EndConnect();
		}

		public static void SendUseCard(long dest, long source)
		{
			ConnectingFrame.StartConnect(string.Empty);
			UseCard useCard = new UseCard();
			// dest is sent as from_id and source as to_id.
			useCard.to_id = source;
			useCard.from_id = dest;
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(useCard);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 14), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendUseCard : ");
		}

		public static void UseCardResponse(NetMsg msg)
		{
			UseCardResponse useCardResponse = new UseCardResponse();
			useCardResponse = SysUtil.DeserializeProtobuf<UseCardResponse>(msg.Value);
			// Partner state and the frame refresh happen only when status is true; EndConnect runs
			// either way.
			if (useCardResponse.status)
			{
				Debuger.Log("UseCardResponse : ");
				CardMgr.Instance.UpdatePartnerState();
				if (ProtectPartnerFrame.Instance != null)
				{
					ProtectPartnerFrame.Instance.UpdateState();
				}
			}
			ConnectingFrame.EndConnect();
		}

		public static void SendLevelUp(long id)
		{
			ConnectingFrame.StartConnect(string.Empty);
			card.LevelUp levelUp = new card.LevelUp();
			levelUp.to_id = id;
			// The server id of every partner with state 1 goes into the list for partner id. If no
			// partner has state 1, the list is empty.
			for (int i = 0; i < CardMgr.Instance.GetPartnerCount(); i++)
			{
				PartnerInfo partnerInfoByIndex = CardMgr.Instance.GetPartnerInfoByIndex(i);
				if (partnerInfoByIndex != null && partnerInfoByIndex.state == 1)
				{
					levelUp.list.Add(partnerInfoByIndex.severid);
				}
			}
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(levelUp);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 10), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void LevelUpResponse(NetMsg msg)
		{
			LevelUpResponse levelUpResponse = new LevelUpResponse();
			levelUpResponse = SysUtil.DeserializeProtobuf<LevelUpResponse>(msg.Value);
			CardMgr.Instance.UpdateCurPartnerLevel(levelUpResponse.level, levelUpResponse.exp);
			// After the level and exp update, all partner states are reset, and then SwallowFrame
			// is refreshed if it is open.
			CardMgr.Instance.SetPartnerStateNone();
			if (SwallowFrame.Instance != null)
			{
				SwallowFrame.Instance.UpdatePartnerLevelUp();
				SwallowFrame.Instance.UpdateProps();
				SwallowFrame.Instance.UpdateCurPartnerItem();
				SwallowFrame.Instance.UpdateAfterPartnerItem();
			}
			ConnectingFrame.EndConnect();
		}

		public static void SendPowerUp(long id)
		{
			ConnectingFrame.StartConnect(string.Empty);
			card.PowerUp powerUp = new card.PowerUp();
			powerUp.to_id = id;
			for (int i = 0; i < CardMgr.Instance.GetPartnerCount(); i++)
			{
				PartnerInfo partnerInfoByIndex = CardMgr.Instance.GetPartnerInfoByIndex(i);
				if (partnerInfoByIndex != null && partnerInfoByIndex.state == 1)
				{
					powerUp.list.Add(partnerInfoByIndex.severid);
				}
			}
			Debuger.Log("SendPowerUp list" + powerUp.list.Count);
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(powerUp);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(24, 12), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendPowerUp : ");
		}

		public static void PowerUpResponse(NetMsg msg)
		{
			PowerUpResponse powerUpResponse = new PowerUpResponse();
			powerUpResponse = SysUtil.DeserializeProtobuf<PowerUpResponse>(msg.Value);
			// The fly-up tip shows on every reply, but the partner's power is updated only while
			// FlyUpFrame is open.
			TextTipFrame.Register(true);
			TextTipFrame.Instance.ShowTip(TipType.TT_FlyUp);
			CardMgr.Instance.SetPartnerStateNone();
			if (FlyUpFrame.Instance != null)
			{
				CardMgr.Instance.UpdateCurPartnerPower(powerUpResponse.id, powerUpResponse.card_id, powerUpResponse.exp);
				FlyUpFrame.Instance.UpdateProps();
				FlyUpFrame.Instance.UpdateCurPartnerItem();
				FlyUpFrame.Instance.UpdateAfterPartnerItem();
				Debuger.Log("UpdateCurPartnerPower" + powerUpResponse.exp);
			}
			ConnectingFrame.EndConnect();
		}
	}
}
