/*
 * Builds and sends equipment and gem requests to the server and handles the replies, updating
 * EquipMgr and the equipment window. Each Send method serializes a protobuf message and tags it
 * with an id spliced from a module id and a command id. It then hands the message to the network
 * manager. Most senders also call ConnectingFrame.StartConnect, and the matching Response method
 * deserializes the reply and calls ConnectingFrame.EndConnect. The static IsOpenEquipFrame flag is
 * set by SendFindRoleEquip and read by ResponseFindRoleEquip, so the request decides whether the
 * reply only refreshes strength data or also rebuilds the lists and opens the window. Several
 * responses read EquipmentFrame.Instance directly, so they expect the equipment window to exist
 * when the reply arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using equip;
using stone;

namespace Seed
{
	class MsgEquipment
	{
		public MsgEquipment ()
		{
		}

		/// <summary>
		/// Carries the caller's choice from SendFindRoleEquip to its reply: true means the reply
		/// rebuilds the lists and opens the window. It keeps its value until the next
		/// SendFindRoleEquip call overwrites it.
		/// </summary>
		public static bool IsOpenEquipFrame = false;
		/// <summary>
		/// The default of true makes a plain call open the window. Passing false asks only for a
		/// data refresh.
		/// </summary>
		public static void SendFindRoleEquip(bool isOpenEquip = true)
		{
			IsOpenEquipFrame = isOpenEquip;
			FindRoleEquip send = new FindRoleEquip();
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			// MsgIdSplice combines the module id (S_EQUIPMENT) with the command id. Every sender
			// in this class builds its message id this way, with S_STONE for the gem commands.
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.FIND_ROLE_EQUIP), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}

		public static void ResponseFindRoleEquip(NetMsg msg)
		{
			FindRoleEquipResponse response = new FindRoleEquipResponse();
			// The instance created above is replaced by the deserialized object, so only the
			// deserialized one is used.
			response = SysUtil.DeserializeProtobuf<FindRoleEquipResponse>(msg.Value);
			Debuger.Log("ResponseFindRoleEquip Count : " + response.list.Count);

			// Strength data is initialised before the flag check, so it is refreshed even when the
			// window is not opened.
			EquipMgr.InitRoleEquipStrength (response);
			// For a data-only request the method stops here: the role, pet and promote lists keep
			// their previous contents.
			if(!IsOpenEquipFrame)
			{
				ConnectingFrame.EndConnect();
				return;
			}

			s_item_info.s_item_info_data setInfo = null;
			// Clearing before the loops makes the reply replace the lists rather than append to
			// them. The promote list is cleared only here, and both the role loop and the pet loop
			// below add to it.
			EquipMgr.Instance.ResetRoleEquips();
			EquipMgr.Instance.ResetPromoteEquips();
			List<s_equip_synthesis_info.s_equip_synthesis_info_data> promoteList = null;
			for (int i = 0; i < response.list.Count; i++)
			{
				equip.EquipInfo info = response.list[i];

				// The unqualified EquipInfo is the client-side type, separate from the protobuf
				// equip.EquipInfo read above. Each gem entry is copied with its slot index and
				// item id.
				EquipInfo itemInfo = new EquipInfo();
				itemInfo.itemId = info.item_id;
				itemInfo.powerLv = info.power_lv;
				itemInfo.jinjieExp = info.advance_exp;
				for(int j = 0; j < info.stones.Count; ++j)
				{
					EquipJewelInlay jewelInlay = new EquipJewelInlay();
					jewelInlay.pos = info.stones[j].position_index;
					jewelInlay.itemId = info.stones[j].item_id;
					itemInfo.jewelList.Add(jewelInlay);
				}
				EquipMgr.Instance.AddRoleEquipItem(itemInfo);

				//检测装备是否可算晋级
				setInfo = s_item_info.GetDataById(itemInfo.itemId);
				// Only items whose item-table quality is 4 or 5 are looked up. Such an item is
				// added to the promote list when at least one synthesis row has it as equipId1.
				// For example, a quality 3 item is skipped without a query, and a quality 5 item
				// with no matching row is not added.
				if(setInfo.quality == 5 || setInfo.quality == 4)
				{
					promoteList = s_equip_synthesis_info.GetDataByQuery((new string[]{"equipId1"}), (new string[]{"=="}), (new string[]{itemInfo.itemId.ToString()}));
					if(promoteList.Count > 0)
					{
						EquipMgr.Instance.AddPromoteEquipItem(itemInfo);
					}
				}
			}
			// Pet items are copied the same way as role items, except that advance_exp is not
			// copied into jinjieExp.
			EquipMgr.Instance.ResetPetEquips();
			for (int k = 0; k < response.pet_list.Count; k++)
			{
				equip.EquipInfo info = response.pet_list[k];
				
				EquipInfo itemInfo = new EquipInfo();
				itemInfo.itemId = info.item_id;
				itemInfo.powerLv = info.power_lv;
				for(int j = 0; j < info.stones.Count; ++j)
				{
					EquipJewelInlay jewelInlay = new EquipJewelInlay();
					jewelInlay.pos = info.stones [j].position_index;
					jewelInlay.itemId = info.stones [j].item_id;
					itemInfo.jewelList.Add(jewelInlay);
				}
				EquipMgr.Instance.AddPetEquipItem(itemInfo);

				//检测装备是否可算晋级
				setInfo = s_item_info.GetDataById(itemInfo.itemId);
				// Pet items that qualify go into the same promote list as role items.
				if(setInfo.quality == 5 || setInfo.quality == 4)
				{
					promoteList = s_equip_synthesis_info.GetDataByQuery((new string[]{"equipId1"}), (new string[]{"=="}), (new string[]{itemInfo.itemId.ToString()}));
					if(promoteList.Count > 0)
					{
						EquipMgr.Instance.AddPromoteEquipItem(itemInfo);
					}
				}
			}

			// Integer division by 10 is applied to both received levels. For example, a
			// role_receive_lv of 35 stores 3, and 9 stores 0.
			EquipMgr.Instance.HasGetAllAwardRank = response.role_receive_lv/10;
			EquipMgr.Instance.HasGetPetAllAwardRank = response.pet_receive_lv/10;

			// The window is created only when absent. The calls after this block read
			// EquipmentFrame.Instance either way.
			if (EquipmentFrame.Instance == null)
			{
				EquipmentFrame.Register();
				App.game.guiMgr.ShowFrame("Equipment", false);
			}
			// This flag is reset on every rebuild, before the Devour branch below requests a new
			// refine summary.
			EquipMgr.Instance.hadDevourInfo = false;
			// The tab type held in mEquipType picks which panel is initialised. The Jewel, Devour
			// and Gild branches also activate and switch to TapGroup items 3, 4 and 5. Devour and
			// Gild then request summaries whose replies merge data into the role equipment list
			// that was rebuilt above.
			if(EquipMgr.Instance.mEquipType == EquipTypeE.Strength)
			{
				EquipmentFrame.Instance.InitEquipStrength();
			}
			else if(EquipMgr.Instance.mEquipType == EquipTypeE.Promote)
			{
				EquipmentFrame.Instance.InitEquipPromote();
			}
			else if(EquipMgr.Instance.mEquipType == EquipTypeE.Jewel)
			{
				Equipment.Instance.TapGroup.Items[3].OnActive(true);
				Equipment.Instance.TapGroup.OnSwitchLab(Equipment.Instance.TapGroup.Items[3]);
				EquipmentFrame.Instance.InitEquipJewel();
			}
			else if(EquipMgr.Instance.mEquipType == EquipTypeE.Devour)
			{
				Equipment.Instance.TapGroup.Items[4].OnActive(true);
				Equipment.Instance.TapGroup.OnSwitchLab(Equipment.Instance.TapGroup.Items[4]);
				SendRefineSummary();
			}
			else if(EquipMgr.Instance.mEquipType == EquipTypeE.Gild)
			{
				Equipment.Instance.TapGroup.Items[5].OnActive(true);
				Equipment.Instance.TapGroup.OnSwitchLab(Equipment.Instance.TapGroup.Items[5]);
				SendGildSummary();
			}
			// This runs whatever mEquipType is, including when no branch above matched.
			EquipmentFrame.Instance.UpdateUseInfo();

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseFindRoleEquip");
		}

		public static void SendPowerEquip(int itemId, bool isRole)
		{
			// The connecting indicator started here is ended in ResponsePowerEquip.
			ConnectingFrame.StartConnect(string.Empty);
			PowerEquip send = new PowerEquip();
			send.item_id = itemId;
			send.is_role = isRole;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.POWER_EQUIP), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}

		public static void ResponsePowerEquip(NetMsg msg)
		{
			PowerEquipResponse response = new PowerEquipResponse();
			response = SysUtil.DeserializeProtobuf<PowerEquipResponse>(msg.Value);
			// Only a successful state refreshes the window. The sound and EndConnect run on every
			// reply.
			if(response.state)
			{
				EquipmentFrame.Instance.ResponseStrength();
			}

			s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(15);
			string path = string.Empty;
			// The sound path comes from the row's column for the player's career. For a career
			// outside these four cases, path stays empty.
			switch (App.game.localUserData.Career)
			{
			case (int)Enum_Career.Houzi:
				path = data.houzi;
				break;
			case (int)Enum_Career.Yaohu:
				path = data.yaohu;
				break;
			case (int)Enum_Career.Yutu:
				path = data.yutu;
				break;
			case (int)Enum_Career.Kuangniu:
				path = data.kuangniu;
				break;
			}
			// The path is passed to PlaySoundbychance together with the row's jilv value.
			App.game.sceneMgr.soundManager.PlaySoundbychance(path, data.jilv, false);

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponsePowerEquip");
		}

		public static void SendOneKeyPowerEquip(int itemId, bool isRole)
		{
			ConnectingFrame.StartConnect(string.Empty);
			OneKeyPower send = new OneKeyPower();
			send.item_id = itemId;
			send.is_role = isRole;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.ONE_KEY_POWER), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}

		public static void ResponseOneKeyPowerEquip(NetMsg msg)
		{
			OneKeyPowerResponse response = new OneKeyPowerResponse();
			response = SysUtil.DeserializeProtobuf<OneKeyPowerResponse>(msg.Value);
			// Unlike ResponsePowerEquip, there is no state check. Both the equipment window and
			// EquipOneKeyStrengthFrame are updated with power_lv on every reply, so both instances
			// are expected to exist.
			EquipmentFrame.Instance.ResponseOneKeyStrength (response.power_lv);
			EquipOneKeyStrengthFrame.Instance.ResponseOneKeyStrength();
			s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(15);
			string path = string.Empty;
			switch (App.game.localUserData.Career)
			{
			case (int)Enum_Career.Houzi:
				path = data.houzi;
				break;
			case (int)Enum_Career.Yaohu:
				path = data.yaohu;
				break;
			case (int)Enum_Career.Yutu:
				path = data.yutu;
				break;
			case (int)Enum_Career.Kuangniu:
				path = data.kuangniu;
				break;
			}
			App.game.sceneMgr.soundManager.PlaySoundbychance(path, data.jilv, false);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseOneKeyPowerEquip");
		}
		
		public static void SendPromoteEquip(int itemId, bool isRole)
		{
			ConnectingFrame.StartConnect(string.Empty);
			PromoteEquip send = new PromoteEquip();
			send.item_id = itemId;
			send.is_role = isRole;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.PROMOTE_EQUIP), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponsePromoteEquip(NetMsg msg)
		{
			PromoteEquipResponse response = new PromoteEquipResponse();
			response = SysUtil.DeserializeProtobuf<PromoteEquipResponse>(msg.Value);
			if(response.state)
			{
				EquipmentFrame.Instance.ResponseProtomeEquip();
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponsePromoteEquip");
		}
		
		public static void SendReceivePowerReward(bool isRole)
		{
			ConnectingFrame.StartConnect(string.Empty);
			ReceivePowerReward send = new ReceivePowerReward();
			send.is_role = isRole;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.RECEIVE_POWER_REWARD), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponseReceivePowerReward(NetMsg msg)
		{
			ReceivePowerRewardResponse response = new ReceivePowerRewardResponse();
			response = SysUtil.DeserializeProtobuf<ReceivePowerRewardResponse>(msg.Value);
			if(response.state)
			{
				EquipmentFrame.Instance.ResponseStrengthAward();
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseReceivePowerReward");
		}

		/// <summary>
		/// Opens the equipment window if it is not open and switches to TapGroup item 2. No server
		/// request is sent.
		/// </summary>
		public static void OpenDiamondCompound()
		{
			if (EquipmentFrame.Instance == null)
			{
				EquipmentFrame.Register();
				App.game.guiMgr.ShowFrame("Equipment", false);
			}
			Equipment.Instance.TapGroup.Items[2].OnActive(true);
			Equipment.Instance.TapGroup.OnSwitchLab(Equipment.Instance.TapGroup.Items[2]);
			EquipmentFrame.Instance.UpdateUseInfo();
		}
		
		public static void SendSynthesis(int type, int wantItemId, int num)
		{
			ConnectingFrame.StartConnect(string.Empty);
			// The list of newly added bag items is cleared before sending, but only while the bag
			// window is open.
			if (BagFrame.Instance != null)
			{
				ModulBagMgr.Instance.ClearAddBagItems();
			}
			Synthesis send = new Synthesis();
			send.type = type;
			send.want_item_id = wantItemId;
			send.number = num;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_STONE, (int)StoneMsgIdEnum.SYNTHESIS), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponseSynthesis(NetMsg msg)
		{
			SynthesisResponse response = new SynthesisResponse();
			response = SysUtil.DeserializeProtobuf<SynthesisResponse>(msg.Value);
			// On success the equipment window takes precedence. The bag window is notified only
			// when no equipment window exists, and with neither window open, only EndConnect runs.
			if(response.state)
			{
				if (EquipmentFrame.Instance != null)
				{
					EquipmentFrame.Instance.ResponseSynthesise();
				}
				else if (BagFrame.Instance != null)
				{
					BagFrame.Instance.ResponseUseItem();
				}
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseReceivePowerReward");
		}
		
		public static void SendRemoveJewel(bool isRole, int position, int positionIndex, int itemId)
		{
			ConnectingFrame.StartConnect(string.Empty);
			RemoveStone send = new RemoveStone();
			send.is_role = isRole;
			// The int position is cast to PositionType unchanged, as in SendSetStone and
			// SendSynthesisStone. SendGild instead adds 1.
			send.position = (equip.PositionType)position;
			send.position_index = positionIndex;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_STONE, (int)StoneMsgIdEnum.REMOVE_STONE), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponseRemoveStone(NetMsg msg)
		{
			RemoveStoneResponse response = new RemoveStoneResponse();
			response = SysUtil.DeserializeProtobuf<RemoveStoneResponse>(msg.Value);
			if(response.state)
			{
				EquipmentFrame.Instance.ResponseRemoveStone();
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseRemoveStone");
		}
		
		public static void SendSetStone(bool isRole, int position, int positionIndex, int itemId)
		{
			ConnectingFrame.StartConnect(string.Empty);
			SetStone send = new SetStone();
			send.is_role = isRole;
			send.position = (equip.PositionType)position;
			send.position_index = positionIndex;
			send.item_id = itemId;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_STONE, (int)StoneMsgIdEnum.SET_STONE), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponseSetStone(NetMsg msg)
		{
			SetStoneResponse response = new SetStoneResponse();
			response = SysUtil.DeserializeProtobuf<SetStoneResponse>(msg.Value);
			if(response.state)
			{
				EquipmentFrame.Instance.ResponseSetStone();
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseSetStone");
		}
		
		public static void SendSynthesisStone(bool isRole, int position, int positionIndex, int toItemId)
		{
			ConnectingFrame.StartConnect(string.Empty);
			SynthesisStone send = new SynthesisStone();
			send.is_role = isRole;
			send.position = (equip.PositionType)position;
			send.position_index = positionIndex;
			send.to_id = toItemId;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_STONE, (int)StoneMsgIdEnum.SYNTHESIS_STONE), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}
		
		public static void ResponseSynthesisStone(NetMsg msg)
		{
			SynthesisStoneResponse response = new SynthesisStoneResponse();
			response = SysUtil.DeserializeProtobuf<SynthesisStoneResponse>(msg.Value);
			if(response.state)
			{
				// A successful gem upgrade notifies EquipJewelUpFrame instead of the equipment
				// window.
				EquipJewelUpFrame.Instance.ResponseJewelUp();
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseSynthesisStone");
		}

		public static void SendGildSummary()
		{
			ConnectingFrame.StartConnect(string.Empty);
			GildSummary send = new GildSummary();
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.GILD_SUMMARY), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendGildSummary");
		}
		/// <summary>
		/// The summary is merged into the role equipment list that ResponseFindRoleEquip built. No
		/// state flag is checked.
		/// </summary>
		public static void ResponseGildSummary(NetMsg msg)
		{
			GildSummaryResponse response = SysUtil.DeserializeProtobuf<GildSummaryResponse>(msg.Value);
			EquipMgr.Instance.AddGildInfoInRoleEquipInfoList(response);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseGildSummary");
		}

		public static void SendGild(int pos)
		{
			ConnectingFrame.StartConnect(string.Empty);
			Gild send = new Gild();
			// The slot index is shifted by one before the cast. For example, pos 0 is sent as
			// PositionType value 1, while SendJinjie and SendRefine cast pos unchanged.
			send.position_type = (equip.PositionType)(pos + 1);
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.GILD), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendGild");
		}
		public static void ResponseGild(NetMsg msg)
		{
			GildResponse response = SysUtil.DeserializeProtobuf<GildResponse>(msg.Value);
			// The gild data is updated before the window refresh, so UpdateUseInfo reads the new
			// values.
			EquipMgr.Instance.GildUpdate(response);
			EquipmentFrame.Instance.UpdateUseInfo();

			// The effect with the local player's current halo id is destroyed before
			// ChangeSceneModel is called.
			App.game.sceneMgr.effectManager.DestroyEffect(PlayerObject.CurSelfHaloId());
			App.game.localUserData.ChangeSceneModel();

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseGild");
		}

		public static void SendRefineSummary()
		{
			ConnectingFrame.StartConnect(string.Empty);
			RefineSummary send = new RefineSummary();
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.REFINE_SUMMARY), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendRefineSummary");
		}

		public static void ResponseRefineSummary(NetMsg msg)
		{
			RefineSummaryResponse response = SysUtil.DeserializeProtobuf<RefineSummaryResponse>(msg.Value);
			EquipMgr.Instance.AddDevourInfoInRoleEquipInfoList(response);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseRefineSummary");
		}

		public static void SendJinjie(int pos, List<Advanced.ItemInfo> list)
		{
			ConnectingFrame.StartConnect(string.Empty);
			Advanced send = new Advanced();
			send.position_type = (equip.PositionType)(pos);
			// Each item is added to the message's repeated field in order. An empty list sends a
			// request with no items.
			for(int i = 0; i < list.Count; i ++)
			{
				send.items.Add(list[i]);
			}
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.ADVANCED), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendJinjie");
		}
		public static void ResponseJinjie(NetMsg msg)
		{
			AdvancedResponse response = SysUtil.DeserializeProtobuf<AdvancedResponse>(msg.Value);
			// JinjieUpdate receives the slot as an int, the new item id and the new advance exp.
			EquipMgr.Instance.JinjieUpdate((int)response.position_type, response.item_id, response.exp);
			EquipmentFrame.Instance.UpdateUseInfo();

			// The new item id is written to the local user's field for the matching slot. Other
			// position types leave every field unchanged, and ChangeSceneModel runs in all cases.
			switch (response.position_type)
			{
			case PositionType.WEAPON:
				App.game.localUserData.weapon = response.item_id;
				break;
			case PositionType.NECKLACE:
				App.game.localUserData.necklace = response.item_id;
				break;
			case PositionType.HEAD:
				App.game.localUserData.head = response.item_id;
				break;
			case PositionType.SHOES:
				App.game.localUserData.shoes = response.item_id;
				break;
			case PositionType.RING:
				App.game.localUserData.ring = response.item_id;
				break;
			case PositionType.CHEST:
				App.game.localUserData.chest = response.item_id;
				break;
			}
			App.game.localUserData.ChangeSceneModel();
			
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseJinjie");
		}

		public static void SendRefine(int pos, List<Refine.ItemInfo> list)
		{
			ConnectingFrame.StartConnect(string.Empty);
			Refine send = new Refine();
			send.position_type = (equip.PositionType)(pos);
			for(int i = 0; i < list.Count; i ++)
			{
				send.items.Add(list[i]);
			}
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.S_EQUIPMENT, (int)EquipmentMsgIdEnum.REFINE), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendRefine");
		}
		public static void ResponseRefine(NetMsg msg)
		{
			RefineResponse response = SysUtil.DeserializeProtobuf<RefineResponse>(msg.Value);
			// Only the new exp and level are passed on, and no slot is sent with them.
			EquipMgr.Instance.RefineUpdate(response.new_exp, response.new_level);
			EquipmentFrame.Instance.UpdateUseInfo();

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseRefine");
		}
	}
}
