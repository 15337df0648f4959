/*
 * Client-side request and reply handlers for the gift module's network messages, covering targets,
 * cumulative and VIP rewards, the lucky cat, treasure draws, privilege cards, promotions, the gold
 * draw, banners, exchanges and seven-day targets. Each Send method builds a request object from
 * the gift namespace, serializes it with SysUtil, tags it with an ID spliced from GiftModule.Id
 * and an AckCode, and hands it to the network manager. The matching Response method deserializes
 * the reply and pushes its data into a manager singleton or a UI frame, registering and showing
 * that frame first where needed. Most pairs call ConnectingFrame.StartConnect in the Send and
 * EndConnect in the Response, so the Send is expected to run before its reply arrives. Static
 * fields carry state across calls: is_Vip passes the VIP choice from SendReceive to
 * ResponseReceive, two flags keep what the last treasure lookup reported, and a delegate hands
 * promotion data to other code.
 */
using UnityEngine;
using Boomlagoon.JSON;
using lib;

namespace Seed
{
	class MsgGift
	{
		/// <summary>
		/// Overwritten from equip_activity by every treasure lookup reply in ResponseFindLucky,
		/// whatever the reply's type; it stays false until the first such reply.
		/// </summary>
		public static bool equipActivityOpen = false;
		/// <summary>
		/// Overwritten from pet_activity by every treasure lookup reply, in the same step as
		/// equipActivityOpen.
		/// </summary>
		public static bool petActivityOpen = false;

		/// <summary>
		/// Holds the VIP choice from the latest SendReceive, because ResponseReceive reads nothing
		/// from its reply. A second SendReceive made before the first reply arrives overwrites it.
		/// </summary>
		static bool is_Vip = false;

		#region 每日目标

		/// <summary>
		/// Sends an empty request. ResponseTargetList ends the connecting wait that starts here.
		/// </summary>
		public static void SendTargetList()
		{
			ConnectingFrame.StartConnect();

			gift.TargetList cFind1 = new gift.TargetList ();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ack_target_list), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendTargetList");
		}
		public static void ResponseTargetList(NetMsg msg)
		{
			gift.TargetListResponse cResponse = SysUtil.DeserializeProtobuf<gift.TargetListResponse>(msg.Value);

			// The frame is registered and shown only while the manager is in its init state. Later
			// replies only refresh the manager's data.
			if (TargetGiftMgr.Instance.state == TargetGiftMgr.State.init) 
			{
				TargetGiftFrame.Register ();
				// The frame is shown only when registration has produced an instance.
				if (TargetGiftFrame.Instance != null)
				{
                    App.game.guiMgr.ShowFrame("TargetGift", false);
				}
			}

			// Runs on every reply, and runs after the frame setup in the init case.
			TargetGiftMgr.Instance.UpdateInfo (cResponse.list);

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseTargetList");
		}

		/// <summary>
		/// ResponseTargetCollect ends the wait that starts here.
		/// </summary>
		public static void SendTargetCollect(int id)
		{
			ConnectingFrame.StartConnect();

			gift.TargetCollect cFind1 = new gift.TargetCollect ();
			cFind1.id = id;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ack_target_collect), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendTargetCollect");
		}
		public static void ResponseTargetCollect(NetMsg msg)
		{
			gift.TargetCollectResponse cResponse = SysUtil.DeserializeProtobuf<gift.TargetCollectResponse>(msg.Value);

			// The reply body is not read. The collect is applied from the manager's own state.
			TargetGiftMgr.Instance.TargetCollect ();

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseTargetCollect");
		}
		#endregion

		#region 累计领取
		public static void SendFindInfo()
		{
			ConnectingFrame.StartConnect();

			gift.FindInfo cFind1 = new gift.FindInfo ();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_find_info), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendFindInfo");
		}
		public static void ResponseFindInfo(NetMsg msg)
		{
			gift.FindInfoResponse cResponse = SysUtil.DeserializeProtobuf<gift.FindInfoResponse>(msg.Value);

			// The frame is registered on every reply. Data reaches the manager only when an
			// instance exists, and the wait ends either way.
			CumulativeLandGiftFrame.Register ();
			if (CumulativeLandGiftFrame.Instance != null)
			{
				App.game.guiMgr.ShowFrame("CumulativeLandGift", false);

				CumulativeLandGiftMgr.Instance.Init (cResponse.list);
			}

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseFindInfo");
		}
		#endregion

		#region 累计领取领取
		/// <summary>
		/// clgId is zero-based and the days field is one-based. For example, clgId 0 sends days 1
		/// and clgId 6 sends days 7.
		/// </summary>
		public static void SendReceive(int clgId, bool isVip)
		{
			ConnectingFrame.StartConnect();

			gift.Receive cFind1 = new gift.Receive ();
			cFind1.days = clgId + 1;
			cFind1.is_vip = isVip;
			// Stored so that ResponseReceive, which sees only the reply, knows whether the VIP
			// variant was asked for.
			is_Vip = isVip;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ack_receive), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendReceive days : " + cFind1.days);
		}
		public static void ResponseReceive(NetMsg msg)
		{
			gift.ReceiveResponse cResponse = SysUtil.DeserializeProtobuf<gift.ReceiveResponse>(msg.Value);

			// Uses the flag stored by the latest SendReceive, not any field of the reply.
			CumulativeLandGiftMgr.Instance.Receive (is_Vip);

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseReceive");
		}
		#endregion

		#region vip礼包通知
		/// <summary>
		/// Sends an empty request. FindGiftVipResponse rebuilds the VIP list and ends the wait.
		/// </summary>
		public static void FindGiftVip()
		{
			ConnectingFrame.StartConnect();

			gift.FindGiftVip cFind1 = new gift.FindGiftVip ();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ack_find_gift_vip), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("FindGiftVip");
		}
		public static void FindGiftVipResponse(NetMsg msg)
		{
			gift.FindGiftVipResponse cResponse = SysUtil.DeserializeProtobuf<gift.FindGiftVipResponse>(msg.Value);

			// The list is rebuilt from scratch on each reply, so items are added in index order.
			VipMgr.Instance.ClearVipList ();
			// Builds one item for each row of s_vip_info except the last. Indexes the server
			// covered take its days and state, and the rest are padded with level i+1 and state 0.
			// For example, with 11 table rows and 3 server entries, items 0 to 2 come from the
			// reply and items 3 to 9 get levels 4 to 10. Server entries beyond that count are not
			// used.
			for (int i = 0; i < s_vip_info.GetDataCount () - 1; i++) 
			{
				VipItemInfo cVipItem = null;
				
				if (i < cResponse.list.Count) {
					cVipItem = new VipItemInfo ();
					cVipItem.level = cResponse.list [i].days;
					cVipItem.state = (int)cResponse.list [i].state;
					VipMgr.Instance.AddVipItem(cVipItem);
				}else{
					cVipItem = new VipItemInfo ();
					cVipItem.level = i + 1;
					cVipItem.state = 0;
					VipMgr.Instance.AddVipItem (cVipItem);
				}
			} 
			// VIP level 0 opens page 1, and any other level opens its own page. For example, Vip 0
			// gives page 1 and Vip 3 gives page 3.
			if(App.game.localUserData.Vip == 0){
				VipMgr.Instance.CurVipPage = App.game.localUserData.Vip+1;
			}else{
				VipMgr.Instance.CurVipPage = App.game.localUserData.Vip;
			}

			// The manager is updated even when the frame is closed. Only the frame's display is
			// skipped.
			if (VipFrame.Instance != null)
			{
				VipFrame.Instance.UpdateCurVipInfo();
			}

			ConnectingFrame.EndConnect();

			Debuger.Log("FindGiftVipResponse");
		}
		#endregion

		#region vip领取
		/// <summary>
		/// The level is sent as given. ReceiveVipGiftResponse ends the wait.
		/// </summary>
		public static void ReceiveVipGift(int level)
		{
			ConnectingFrame.StartConnect();
			gift.ReceiveVipGift cFind1 = new gift.ReceiveVipGift ();
			cFind1.level = level;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ack_gift_vip), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("ReceiveVipGift");
		}
		public static void ReceiveVipGiftResponse(NetMsg msg)
		{
			gift.ReceiveVipGiftResponse cResponse = SysUtil.DeserializeProtobuf<gift.ReceiveVipGiftResponse>(msg.Value);

			// Only a true state updates the manager and the buttons. On false nothing changes, but
			// the wait still ends.
			if (cResponse.state == true) {
				VipMgr.Instance.UpdateState ();
				if (VipFrame.Instance != null) {
					VipFrame.Instance.UpdateButtonState ();
				}
			}

			ConnectingFrame.EndConnect();

			Debuger.Log("ReceiveVipGiftResponse");
		}
		#endregion

		#region 招财猫
		/// <summary>
		/// Sends an empty request. ResponseCatShow opens the frame.
		/// </summary>
		public static void SendCatShow()
		{
			ConnectingFrame.StartConnect();
			gift.CatShow cFind1 = new gift.CatShow ();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_cat_show), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendCatShow");
		}
		public static void ResponseCatShow(NetMsg msg)
		{
			gift.CatShowResponse cResponse = SysUtil.DeserializeProtobuf<gift.CatShowResponse>(msg.Value);


			// The frame is registered and shown on every reply, then Init is called on Instance
			// with no null check.
			LuckyCatFrame.Register ();
			App.game.guiMgr.ShowFrame("LuckyCat", false);
			LuckyCatFrame.Instance.Init (cResponse.level, cResponse.exp, cResponse.gold_purchase, cResponse.pet_purchase);

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseCatShow");
		}
		#endregion

		#region 招财猫开箱子
		/// <summary>
		/// The type is passed straight into the request. The reply's multiple goes to the frame
		/// opened by ResponseCatShow.
		/// </summary>
		public static void SendCatPurchase(gift.CatType type)
		{
			ConnectingFrame.StartConnect();
			gift.CatPurchase cFind1 = new gift.CatPurchase ();
			cFind1.type = type;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_cat_purchase), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendCatPurchase");
		}
		public static void ResponseCatPurchase(NetMsg msg)
		{
			gift.CatPurchaseResponse cResponse = SysUtil.DeserializeProtobuf<gift.CatPurchaseResponse>(msg.Value);

			// Instance is not null-checked, so this reply depends on ResponseCatShow having opened
			// the frame.
			LuckyCatFrame.Instance.CatPay(cResponse.multiple);

			ConnectingFrame.EndConnect();

			Debuger.Log("ResponseCatPurchase");
		}
		#endregion

		#region 开宝箱
		/// <summary>
		/// These values go out as ints in FindLucky.type and ReceiveLucky.type. ResponseFindLucky
		/// compares a reply's type against 1, 2, 4 and 6, and ResponseReceiveNormalLucky compares
		/// against Normal.
		/// </summary>
		public enum OpenTreasureTypeE
		{
			EquipActivity = 1,//装备活动开箱子
			PetActivity = 2,//宠物活动
			Normal = 3,	// 普通开箱子
			EquipCostRes = 4,//装备消耗资源开箱子
			PetCostDiamond = 5,//宠物消耗钻石
			PetCostRes = 6,//宠物消耗资源
		}

		/// <summary>
		/// 获取开箱子
		/// </summary>
		/// <param name="type">Type.</param>
		public static void SendFindLucky(OpenTreasureTypeE type)
		{
			// The enum goes out as its int value. For example, EquipActivity is sent as 1 and
			// PetCostRes as 6.
			ConnectingFrame.StartConnect();
			gift.FindLucky cFind1 = new gift.FindLucky();
			cFind1.type = (int)type;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_find_lucky), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendFindLucky");
		}

		public static void ResponseFindLucky(NetMsg msg)
		{
			gift.FindLuckyResponse cResponse = SysUtil.DeserializeProtobuf<gift.FindLuckyResponse>(msg.Value);

			// 装备活动箱子
			equipActivityOpen = cResponse.equip_activity;

			// 宠物活动箱子
			petActivityOpen = cResponse.pet_activity;

			// There are branches for types 1, 6, 2 and 4. A reply of type 3 or 5 only updates the
			// two flags above and ends the wait.
			if (cResponse.type == 1)//装备活动开箱子
			{
				// The frame is registered and shown only if it is not open already, so a repeated
				// lookup reuses the open frame.
				if (OpenTreasureFrame.Instance == null)
				{
					OpenTreasureFrame.Register ();
                    App.game.guiMgr.ShowFrame("OpenTreasure", false);
				}

				// 解析Json数据
				if (!string.IsNullOrEmpty(cResponse.luckys))
				{
					// Only the first activity in the array is read.
					JSONArray array = JSONArray.Parse(cResponse.luckys);
					if (array.Length > 0)
					{
						JSONObject obj = JSONObject.Parse(array[0].ToString());
						// The id and dates are cast from GetNumber. Currency and both prices are
						// strings inside content and go through int.Parse, which throws on text
						// that is not a number.
						int id = (int)obj.GetNumber("id");
						long begin_date = (long)obj.GetNumber("begin_date");
						long end_date = (long)obj.GetNumber("end_date");
						JSONObject contentObj = obj.GetObject("content");
						int currency = int.Parse(contentObj.GetString("currency"));
						int one_price = int.Parse(contentObj.GetString("one_price"));
						int ten_price = int.Parse(contentObj.GetString("ten_price"));
						string actName = contentObj.GetString("name");
						string base_pic = contentObj.GetString("base_pic");
						string summary = contentObj.GetString("summary");
						JSONArray itemsArray = contentObj.GetArray("items");
						// Each item string is split on '|', and its second field is compared to
						// the player's career. Matching items are joined with commas. For example,
						// items "a|1", "b|2" and "c|1" with career 1 give "a|1,c|1".
						string itemsList = string.Empty;
						for (int i = 0; i < itemsArray.Length; i++)
						{
							if (i == itemsArray.Length - 1)
							{
								if (int.Parse(itemsArray[i].Str.Split('|')[1]) == App.game.localUserData.Career)
								{
									itemsList += itemsArray[i].Str;
								}
							}
							else
							{
								if (int.Parse(itemsArray[i].Str.Split('|')[1]) == App.game.localUserData.Career)
								{
									itemsList += itemsArray[i].Str + ",";
								}
							}
						}
						string describe = contentObj.GetString("describe");
						
						// Each level_map entry is a band. It applies when the player's level lies
						// within level[0] to level[1] inclusive, with both bounds parsed from
						// strings.
						JSONArray levelMapsArray = obj.GetArray("level_map");
						string oneDrop = string.Empty;
						string tenDrop = string.Empty;
						// A matching band appends its one and ten lists. If several bands match,
						// their text is joined end to end with no separator between bands.
						for (int i = 0; i < levelMapsArray.Length; i++)
						{
							JSONObject levelMapObj = JSONObject.Parse(levelMapsArray[i].ToString());
							JSONArray levelArray = levelMapObj.GetArray("level");
							Debuger.LogError(levelArray[0].Str);
							if (App.game.localUserData.Level >= int.Parse(levelArray[0].Str) && App.game.localUserData.Level <= int.Parse(levelArray[1].Str))
							{
								JSONArray oneArray = levelMapObj.GetArray("one");
								// Each entry of one is itself an array. Its values are joined with
								// commas and the entries with semicolons. For example,
								// [["a","b"],["c"]] becomes "a,b;c".
								for (int j = 0; j < oneArray.Length; j++)
								{
									JSONArray oneArr = JSONArray.Parse(oneArray[j].ToString());
									for (int k = 0; k < oneArr.Length; k++)
									{
										if (k == oneArr.Length - 1)
										{
											oneDrop += oneArr[k].Str;
										}
										else
										{
											oneDrop += oneArr[k].Str + ",";
										}
									}
									
									if (j != oneArray.Length - 1)
									{
										oneDrop += ";";
									}
								}
								
								// The ten list is flattened into tenDrop with the same comma and
								// semicolon rule.
								JSONArray tenArray = levelMapObj.GetArray("ten");
								for (int j = 0; j < tenArray.Length; j++)
								{
									JSONArray tenArr = JSONArray.Parse(tenArray[j].ToString());
									for (int k = 0; k < tenArr.Length; k++)
									{  
										if (k == tenArr.Length - 1)
										{
											tenDrop += tenArr[k].Str;
										}
										else
										{
											tenDrop += tenArr[k].Str + ",";
										}
									}
									
									if (j != tenArray.Length - 1)
									{
										tenDrop += ";";
									}
								}
							}
						}
						
						// The parsed values are copied onto the frame before Init runs. When
						// luckys is empty or has no entries, these frame fields keep their earlier
						// values.
						OpenTreasureFrame.Instance.currency = currency;
						OpenTreasureFrame.Instance.one_price = one_price;
						OpenTreasureFrame.Instance.ten_price = ten_price;
						OpenTreasureFrame.Instance.base_pic = base_pic;
						OpenTreasureFrame.Instance.begin_date = begin_date;
						OpenTreasureFrame.Instance.end_date = end_date;
						OpenTreasureFrame.Instance.summary = summary;
						OpenTreasureFrame.Instance.describe = describe;
						OpenTreasureFrame.Instance.itemsList = itemsList;
						OpenTreasureFrame.Instance.actName = actName;
						OpenTreasureFrame.Instance.oneDrop = oneDrop;
						OpenTreasureFrame.Instance.tenDrop = tenDrop;
						OpenTreasureFrame.Instance.activityId = id;
					}
				}
				OpenTreasureFrame.Instance.Init();
				
				// The timer and the remaining count from the reply are set after Init, and
				// NeedRefreshTime is reset to 0.
				OpenTreasureFrame.Instance.RemainTime = (int)cResponse.time;
				OpenTreasureFrame.Instance.NeedRefreshTime = 0;
				OpenTreasureFrame.Instance.remainLuckTime = cResponse.number;
				
				// Both free flags are cleared, and the reply is passed on as Normal rather than as
				// EquipActivity.
				OpenTreasure.Instance.SetIsFree(false);
				OpenTreasure.Instance.SetIsResFree(false);
                
                OpenTreasureFrame.Instance.ResponseFindLucky(OpenTreasureTypeE.Normal, cResponse.free_state);
			}
            else if (cResponse.type == (int)OpenTreasureTypeE.PetCostRes)
            {
                // This branch does no JSON parsing. It sets only the Res timer and count, marks
                // both single-draw costs free, and passes the reply on as PetCostRes.
                if (PetOpenTreasureFrame.Instance == null)
                {
                    PetOpenTreasureFrame.Register();
                    App.game.guiMgr.ShowFrame("PetOpenTreasure", false);
                }

                PetOpenTreasureFrame.Instance.RemainTimeRes = (int)cResponse.time;
                PetOpenTreasureFrame.Instance.NeedRefreshTimeRes = 0;
                PetOpenTreasureFrame.Instance.RemainLuckTimeRes = cResponse.number;

                PetOpenTreasure.Instance.SetOneCostDiamondFree(true);
                PetOpenTreasure.Instance.SetOneCostResFree(true);
                PetOpenTreasureFrame.Instance.ResponseFindLucky(OpenTreasureTypeE.PetCostRes, cResponse.free_state);
            }
			else if (cResponse.type == 2)//宠物活动开箱子
			{
				// The frame is registered and shown only if it is not already open.
				if (PetOpenTreasureFrame.Instance == null)
				{
					PetOpenTreasureFrame.Register ();
                    App.game.guiMgr.ShowFrame("PetOpenTreasure", false);
				}
				
				// 解析Json数据
				if (!string.IsNullOrEmpty(cResponse.luckys))
				{
					JSONArray array = JSONArray.Parse(cResponse.luckys);
					if (array.Length > 0)
					{
						// Parsing follows the equip branch but has no career-filtered items list.
						// The whole object is also written to the error log.
						JSONObject obj = JSONObject.Parse(array[0].ToString());
						Debuger.LogError (obj.ToString ());
						int id = (int)obj.GetNumber("id");
						long begin_date = (long)obj.GetNumber("begin_date");
						long end_date = (long)obj.GetNumber("end_date");
						JSONObject contentObj = obj.GetObject("content");
						int currency = int.Parse(contentObj.GetString("currency"));
						int one_price = int.Parse(contentObj.GetString("one_price"));
						int ten_price = int.Parse(contentObj.GetString("ten_price"));
						string actName = contentObj.GetString("name");
						string base_pic = contentObj.GetString("base_pic");
						string summary = contentObj.GetString("summary");
						string describe = contentObj.GetString("describe");
						
						JSONArray levelMapsArray = obj.GetArray("level_map");
						string oneDrop = string.Empty;
						string tenDrop = string.Empty;
						for (int i = 0; i < levelMapsArray.Length; i++)
						{
							JSONObject levelMapObj = JSONObject.Parse(levelMapsArray[i].ToString());
							JSONArray levelArray = levelMapObj.GetArray("level");
							if (App.game.localUserData.Level >= int.Parse(levelArray[0].Str) && App.game.localUserData.Level <= int.Parse(levelArray[1].Str))
							{
								JSONArray oneArray = levelMapObj.GetArray("one");
								for (int j = 0; j < oneArray.Length; j++)
								{
									JSONArray oneArr = JSONArray.Parse(oneArray[j].ToString());
									for (int k = 0; k < oneArr.Length; k++)
									{
										if (k == oneArr.Length - 1)
										{
											oneDrop += oneArr[k].Str;
										}
										else
										{
											oneDrop += oneArr[k].Str + ",";
										}
									}
									
									if (j != oneArray.Length - 1)
									{
										oneDrop += ";";
									}
								}
								
								JSONArray tenArray = levelMapObj.GetArray("ten");
								for (int j = 0; j < tenArray.Length; j++)
								{
									JSONArray tenArr = JSONArray.Parse(tenArray[j].ToString());
									for (int k = 0; k < tenArr.Length; k++)
									{  
										if (k == tenArr.Length - 1)
										{
											tenDrop += tenArr[k].Str;
										}
										else
										{
											tenDrop += tenArr[k].Str + ",";
										}
									}
									
									if (j != tenArray.Length - 1)
									{
										tenDrop += ";";
									}
								}
							}
						}
						
						PetOpenTreasureFrame.Instance.currency = currency;
						PetOpenTreasureFrame.Instance.one_price = one_price;
						PetOpenTreasureFrame.Instance.ten_price = ten_price;
						PetOpenTreasureFrame.Instance.base_pic = base_pic;
						PetOpenTreasureFrame.Instance.begin_date = begin_date;
						PetOpenTreasureFrame.Instance.end_date = end_date;
						PetOpenTreasureFrame.Instance.summary = summary;
						PetOpenTreasureFrame.Instance.describe = describe;
						PetOpenTreasureFrame.Instance.actName = actName;
						PetOpenTreasureFrame.Instance.oneDrop = oneDrop;
						PetOpenTreasureFrame.Instance.tenDrop = tenDrop;
						PetOpenTreasureFrame.Instance.activityId = id;
					}
				}
				
				// InitStart runs after the parsed fields are copied and before the timers are set.
				PetOpenTreasureFrame.Instance.InitStart();
				
				// Both free flags are cleared. The same time and count then go to both the Dia and
				// the Res timers, and the frame handles the reply twice: once as PetCostDiamond
				// and once as PetCostRes.
				PetOpenTreasure.Instance.SetOneCostDiamondFree(false);
				PetOpenTreasure.Instance.SetOneCostResFree(false);

				PetOpenTreasureFrame.Instance.RemainTimeDia = (int)cResponse.time;
				PetOpenTreasureFrame.Instance.NeedRefreshTimeDia = 0;
				PetOpenTreasureFrame.Instance.RemainLuckTimeDia = cResponse.number;
				PetOpenTreasureFrame.Instance.ResponseFindLucky(OpenTreasureTypeE.PetCostDiamond, cResponse.free_state);

                PetOpenTreasureFrame.Instance.RemainTimeRes = (int)cResponse.time;
                PetOpenTreasureFrame.Instance.NeedRefreshTimeRes = 0;
                PetOpenTreasureFrame.Instance.RemainLuckTimeRes = cResponse.number;
                PetOpenTreasureFrame.Instance.ResponseFindLucky(OpenTreasureTypeE.PetCostRes, cResponse.free_state);
            }
            else if (cResponse.type == 4)//装备消耗资源开箱子
			{
				// This follows the equip activity branch without the JSON parsing and Init, and
				// passes the reply on as EquipCostRes.
				if (OpenTreasureFrame.Instance == null)
				{
					OpenTreasureFrame.Register ();
                    App.game.guiMgr.ShowFrame("OpenTreasure", false);
				}

				OpenTreasureFrame.Instance.RemainTime = (int)cResponse.time;
				OpenTreasureFrame.Instance.NeedRefreshTime = 0;
				OpenTreasureFrame.Instance.remainLuckTime = cResponse.number;
				
				OpenTreasure.Instance.SetIsResFree (false);
				OpenTreasure.Instance.SetIsFree (false);
                OpenTreasureFrame.Instance.ResponseFindLucky(OpenTreasureTypeE.EquipCostRes, cResponse.free_state);
            }
			
			
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseFindLucky");
		}

		/// <summary>
		/// isTen fills the ten field, and the type goes out as its int value. ResponseReceiveLucky
		/// ends the wait.
		/// </summary>
		public static void SendReceiveLucky(OpenTreasureTypeE type, bool isTen, int id)
		{
			ConnectingFrame.StartConnect();

			gift.ReceiveLucky cFind1 = new gift.ReceiveLucky ();
			cFind1.id = id;
			cFind1.type = (int)type;
			cFind1.ten = isTen;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_receive_lucky), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendReceiveLucky");
		}
		public static void ResponseReceiveLucky(NetMsg msg)
		{
			gift.ReceiveLuckyResponse cResponse = SysUtil.DeserializeProtobuf<gift.ReceiveLuckyResponse>(msg.Value);
			// Splits the reply's list into four parallel arrays, so the ids, types, counts and
			// appearance flags for one item share an index. An empty list gives zero-length
			// arrays.
			int[] ids = new int[cResponse.list.Count];
			ItemType[] types = new ItemType[cResponse.list.Count];
			int[] nums = new int[cResponse.list.Count];
            bool[] isUpdateAppearances = new bool[cResponse.list.Count];
            for (int i = 0; i < cResponse.list.Count; i++)
			{
                ids[i] = cResponse.list[i].item_id;
				types[i] = cResponse.list[i].type;
				nums[i] = cResponse.list[i].num;
                isUpdateAppearances[i] = cResponse.list[i].fashion_update;
			}

			// The effect frame is opened only if it is not open yet.
			if (JPTreasureEffectFrame.Instance == null)
			{
				JPTreasureEffectFrame.Register();
				App.game.guiMgr.ShowFrame("JPTreasureEffect", false);
			}

			// Passes the reply's type and a false final argument. The normal-draw reply passes its
			// ticket flag in that position.
			JPTreasureEffectFrame.Instance.ResponseReceiveLucky(cResponse.type, types, ids, nums, isUpdateAppearances, false);

			Debuger.Log("ResponseReceiveLucky");
			ConnectingFrame.EndConnect();
		}
        #endregion

        #region 珺品宝箱

        /// <summary>
        /// isTicket defaults to false. When JPTreasureFrame exists, its isGuide flag is sent and
        /// then cleared, so only the first request after the flag is set carries guide true.
        /// Without the frame, guide keeps the request's default.
        /// </summary>
        public static void SendReceiveNormalLucky(int id, bool isTen, bool isTicket = false)
        {
            ConnectingFrame.StartConnect();
            gift.ReceiveNormalLucky cFind1 = new gift.ReceiveNormalLucky();
            cFind1.id = id;
            cFind1.ten = isTen;
            cFind1.ticket = isTicket;
            if(JPTreasureFrame.Instance != null)
            {
                cFind1.guide = JPTreasureFrame.Instance.isGuide;
                JPTreasureFrame.Instance.isGuide = false;
            }
            byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_receive_normal_lucky), msgData);
            App.game.netMgr.SendMsg(msg);

            Debuger.Log("SendReceiveNormalLucky");
        }

        public static void ResponseReceiveNormalLucky(NetMsg msg)
        {
            gift.ReceiveNormalLuckyResponse cResponse = SysUtil.DeserializeProtobuf<gift.ReceiveNormalLuckyResponse>(msg.Value);
            // The reply's items are split into the same four parallel arrays as in
            // ResponseReceiveLucky.
            int[] ids = new int[cResponse.items.Count];
            ItemType[] types = new ItemType[cResponse.items.Count];
            int[] nums = new int[cResponse.items.Count];
            bool[] isUpdateAppearances = new bool[cResponse.items.Count];
            for (int i = 0; i < cResponse.items.Count; i++)
            {
                ids[i] = cResponse.items[i].item_id;
                types[i] = cResponse.items[i].type;
                nums[i] = cResponse.items[i].num;
                isUpdateAppearances[i] = cResponse.items[i].fashion_update;
            }

            if (JPTreasureEffectFrame.Instance == null)
            {
                JPTreasureEffectFrame.Register();
                App.game.guiMgr.ShowFrame("JPTreasureEffect", false);
            }

            JPTreasureEffectFrame.Instance.ResponseReceiveLucky(cResponse.id, types, ids, nums, isUpdateAppearances, cResponse.ticket);

            // The frame's use info is refreshed only when the frame is open.
            if(JPTreasureFrame.Instance != null)
            {
                JPTreasureFrame.Instance.UpdateUseInfo();
            }
            if (JPTreasureFrame.Instance != null)
            {
                // The reply id picks which timer gets free_time. Id 3 (Normal) sets equipFreeTime,
                // and any other id sets petFreeTime.
                if(cResponse.id == (int)OpenTreasureTypeE.Normal)
                {
                    JPTreasureFrame.Instance.equipFreeTime = cResponse.free_time;
                }
                else
                {
                    JPTreasureFrame.Instance.petFreeTime = cResponse.free_time;
                }
            }

            Debuger.Log("ResponseReceiveLucky");
            ConnectingFrame.EndConnect();
        }

        #endregion

        #region 特权卡
        /// <summary>
        /// Sends an empty request. ResponsePrivilegeCardShow fills the frame and ends the wait.
        /// </summary>
        public static void SendPrivilegeCardShow()
		{
			ConnectingFrame.StartConnect();

			gift.PrivilegeCardShow cPrivilegeCardShow = new gift.PrivilegeCardShow();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cPrivilegeCardShow);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_privilege_card_show), msgData);
			App.game.netMgr.SendMsg(msg);

			Debuger.Log("SendPrivilegeCardShow");
		}

		/// <summary>
		/// Sends the chosen buy id. ResponsePrivilegeCardRecive ends the wait.
		/// </summary>
		public static void SendPrivilegeCardRecive(int id)
		{
			ConnectingFrame.StartConnect();
			gift.PrivilegeCardReceive cGiftPrivilegeCardReceive = new gift.PrivilegeCardReceive ();
			cGiftPrivilegeCardReceive.buy_id = id;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGiftPrivilegeCardReceive);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id,(int)gift.AckCode.ask_privilege_card_receive), msgData);
			App.game.netMgr.SendMsg(msg);
		}

		public static void ResponsePrivilegeCardRecive (NetMsg msg)
		{
			gift.PrivilegeCardReceiveResponse cPrivilegeCardReceiveResponse = SysUtil.DeserializeProtobuf<gift.PrivilegeCardReceiveResponse> (msg.Value);
			// The reply is not read. The take button is turned off with text from language entry
			// 5015 and the btn_03_cool sprite, and the privilege card hint is set to 0.
			string tempbtnText = App.game.multiLangMgr.GetText (PlatformDefine.getMultiLangID (5015), null) ;
			string tempBtnReward = "btn_03_cool";	
			Privileged.Instance.SetTakeBtnInfo (false, 1, tempbtnText, tempBtnReward);
			App.game.localUserData.menuMgr.SetHintInfoByType (profile.HintType.PRIVILEGECARD, 0);
			ConnectingFrame.EndConnect ();
			Debuger.Log("ResponsePrivilegeCardReceive");
		}

		public static void ResponsePrivilegeCardShow (NetMsg msg)
		{
			gift.PrivilegeCardShowResponse cPrivilegeCardShowResponse = SysUtil.DeserializeProtobuf<gift.PrivilegeCardShowResponse> (msg.Value);
			PrivilegedFrame.Register ();
            App.game.guiMgr.ShowFrame("Privileged", false);
			// The list is cleared and then refilled in reply order, so Init sees only this reply's
			// cards.
			PrivilegedFrame.Instance.privilegedInfoList.Clear ();
			for (int i = 0; i < cPrivilegeCardShowResponse.list.Count; i++) 
			{
				PrivilegedFrame.PrivilegedInfoS privilegedInfo;
				privilegedInfo = new PrivilegedFrame.PrivilegedInfoS ();
				privilegedInfo.id = cPrivilegeCardShowResponse.list [i].id;
				privilegedInfo.time = cPrivilegeCardShowResponse.list [i].time;
				privilegedInfo.isTaken = cPrivilegeCardShowResponse.list [i].receive;
				PrivilegedFrame.Instance.privilegedInfoList.Add (privilegedInfo);
			}
			PrivilegedFrame.Instance.Init ();
			ConnectingFrame.EndConnect ();
			Debuger.Log("ResponsePrivilegeCardShow");
		}
		#endregion

		#region 促销活动
		/// <summary>
		/// The integral type is passed through unchanged. ResponseActivityIntegral ends the wait.
		/// </summary>
		public static void SendActivityIntegral (gift.IntegralType type)
		{
			ConnectingFrame.StartConnect ();

			gift.ActivityIntegral activityIntegral = new gift.ActivityIntegral ();
			activityIntegral.type = type;
			byte[] msgData = SysUtil.GetByteFromProtoBuf (activityIntegral);
			NetMsg msg = new NetMsg (SysUtil.MsgIdSplice ((int)GiftModule.Id, (int)gift.AckCode.ask_activity_integral), msgData);
			App.game.netMgr.SendMsg (msg);

			Debuger.Log ("SendActivityIntegral");
		}

		/// <summary>
		/// Other code subscribes here to get the deserialized reply. With nothing attached, the
		/// reply is only logged and the wait ends.
		/// </summary>
		public static System.Action<gift.ActivityIntegralResponse> onActivityIntegralResponse;
		public static void ResponseActivityIntegral (NetMsg msg)
		{
            gift.ActivityIntegralResponse activityIntegralResponse = SysUtil.DeserializeProtobuf<gift.ActivityIntegralResponse> (msg.Value);
            Debuger.Log("------> " + activityIntegralResponse.start_time + " , " + activityIntegralResponse.end_time);
            if (onActivityIntegralResponse != null)
            {
                onActivityIntegralResponse(activityIntegralResponse);
            }
			ConnectingFrame.EndConnect ();
			Debuger.Log ("ReceiveActivityIntegralResponse");
		}

		#endregion
		
		#region 财神
		public static void SendGoldDrawShow()
		{
			ConnectingFrame.StartConnect();
			
			gift.GoldDrawShow cGetShow1 = new gift.GoldDrawShow();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGetShow1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_gold_draw_show), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("sendGoldDrawShow");
		}
		
		public static void ResponseGoldDrawShow(NetMsg msg)
		{
			gift.GoldDrawShowResponse cResponse = SysUtil.DeserializeProtobuf<gift.GoldDrawShowResponse>(msg.Value);
			
			
			// The frame is registered and shown on every reply, then gets the daily count and
			// position.
			LuckyRunnerFrame.Register (false);
            App.game.guiMgr.ShowFrame("LuckyRunner", false);
			LuckyRunnerFrame.Instance.Init (cResponse.daily_count, cResponse.position);
			
			ConnectingFrame.EndConnect();
			
			Debuger.Log("ResponseGoldDrawShow");
		}
		#endregion
		
		#region 财神跑步
		public static void SendGoldDRaw()
		{
			ConnectingFrame.StartConnect();
			
			gift.GoldDraw cGetShow1 = new gift.GoldDraw();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGetShow1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_gold_draw), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("sendGoldDraw");
		}
		
		public static void ResponseGoldDraw(NetMsg msg)
		{
			gift.GoldDrawResponse cResponse = SysUtil.DeserializeProtobuf<gift.GoldDrawResponse>(msg.Value);
			
			// Instance is not null-checked, so this reply depends on ResponseGoldDrawShow having
			// opened the frame.
			LuckyRunnerFrame.Instance.StartGoldDraw (cResponse.gold, cResponse.position);
			
			ConnectingFrame.EndConnect();
			
			Debuger.Log("ResponseGoldDraw");
		}
		#endregion
		
		#region 广告图
		public static void SendExtraData(gift.ExtraDataType type)
		{
			// Only the Lucky type starts the connecting wait. Other types, such as Banner, are
			// sent without it.
			if (type == gift.ExtraDataType.Lucky)
			{
				ConnectingFrame.StartConnect();
			}
			
			gift.ExtraDataList cGetShow1 = new gift.ExtraDataList();
			cGetShow1.type = type;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGetShow1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_extra_data_list), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("SendExtraData");
		}
		
		public static void ResponseExtraDataList(NetMsg msg)
		{
			gift.ExtraDataListResponse cResponse = SysUtil.DeserializeProtobuf<gift.ExtraDataListResponse>(msg.Value);
			
			// A Banner reply goes to the main city UI when it exists and is dropped otherwise. Any
			// other type goes to JPTreasureFrame, if it is open.
			if (cResponse.type == gift.ExtraDataType.Banner)
			{
				if (MainCityFunc.Instance != null)
				{
					// An empty list hides the banner. Otherwise the items are cleared and rebuilt,
					// one for each JSON string, from its img and action fields.
					if (cResponse.datas.Count > 0)
					{
						MainCityFunc.Instance.cityBanner.SetActive(true);
						MainCityFunc.Instance.bannerCtr.ClearItems();
						for (int i = 0; i < cResponse.datas.Count; ++i)
						{
							JSONObject obj = JSONObject.Parse(cResponse.datas[i]);
							string img = obj.GetString("img");
							string action = obj.GetString("action");
							MainCityFunc.Instance.bannerCtr.CreateBannerItem(action, img);
						}
					}
					else
					{
						MainCityFunc.Instance.cityBanner.SetActive(false);
					}
				}
			}
            else if (JPTreasureFrame.Instance != null)
            {
                JPTreasureFrame.Instance.Init(cResponse);
            }
			
			Debuger.Log("ResponseExtraDataList");
		}
		#endregion
		
		#region 可爱兑换
		/// <summary>
		/// Sends an empty request. ResponseFindExchangeActivity ends the wait.
		/// </summary>
		public static void SendFindExchangeActivity()
		{
			ConnectingFrame.StartConnect();
			
			gift.FindExchangeActivity cGetShow1 = new gift.FindExchangeActivity();
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGetShow1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_find_exchange_activity), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("SendFindExchangeActivity");
		}
		
		public static void ResponseFindExchangeActivity(NetMsg msg)
		{
			gift.FindExchangeActivityResponse cResponse = SysUtil.DeserializeProtobuf<gift.FindExchangeActivityResponse>(msg.Value);
			// The frame is opened and initialised only if it was not open. With the frame already
			// open, the reply's data is not used, though the wait still ends.
			if (SweetFrame.Instance == null)
			{
				SweetFrame.Register ();
				App.game.guiMgr.ShowFrame("Sweet", false);
				SweetFrame.Instance.Init(cResponse);
			}
			
			ConnectingFrame.EndConnect();
			
			Debuger.Log("ResponseFindExchangeActivity");
		}
		#endregion
		
		#region 兑换
		/// <summary>
		/// The id is sent as given, and no connecting wait is started.
		/// </summary>
		public static void SendExchangeActivity(int id)
		{
			gift.ExchangeActivity cGetShow1 = new gift.ExchangeActivity();
			cGetShow1.id = id;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cGetShow1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_exchange_activity), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("SendExchangeActivity");
		}
		
		public static void ResponseExchangeActivity(NetMsg msg)
		{
			gift.ExchangeActivityResponse cResponse = SysUtil.DeserializeProtobuf<gift.ExchangeActivityResponse>(msg.Value);
			
			// Only the first reply item is stored as the drop, so an empty items list throws on
			// indexing. The flag and drop fields are set before UpdateInfo runs.
			SweetFrame.Instance.isPlay = true;
			SweetFrame.Instance.dropId = cResponse.items [0].item_id;
			SweetFrame.Instance.dropNum = cResponse.items [0].num;
			SweetFrame.Instance.dropType = cResponse.items [0].type;
			
			SweetFrame.Instance.UpdateInfo(cResponse.id);
			
			Debuger.Log("ResponseExchangeActivity");
		}
		#endregion
		
		/// <summary>
		/// This has no matching Send here. Each such reply triggers a new battle activities request
		/// with both arguments false.
		/// </summary>
		public static void ResponseActivityOpen (NetMsg msg)
		{
			gift.ActivityOpenResponse cResponse = SysUtil.DeserializeProtobuf<gift.ActivityOpenResponse> (msg.Value);
			MsgActivities.SendBattleActivities (false, false);
			Debuger.Log ("ActivityOpenResponse");
		}
		#region 7日目标
		/// <summary>
		/// A day of 0 leaves the field at its default. Any other day is set explicitly.
		/// </summary>
		public static void SendSevenTargetDay(int day)
		{
			gift.ServenDayShow cFind1 = new gift.ServenDayShow ();
			if (day != 0) {
				cFind1.day = day;
			}
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_seven_day), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("SendSevenTargetDay");
		}
		public static void ResponseSevenTargetDay(NetMsg msg)
		{
			gift.ServenDayShowResponse cResponse = SysUtil.DeserializeProtobuf<gift.ServenDayShowResponse>(msg.Value);
			// If SevenTargetFrame is not open and no TaskTapFrame exists, the tab frame is
			// registered, shown as WinTap and initialised with the reply. If the tab frame exists,
			// SevenTargetFrame is opened and filled. An open SevenTargetFrame is just refilled.
			if (SevenTargetFrame.Instance == null) 
			{
				if (TaskTapFrame.Instance == null)
				{
					TaskTapFrame.Register ();
                    App.game.guiMgr.ShowFrame("WinTap", false);
					TaskTapFrame.Instance.Init(cResponse);
				}
				else
				{
					SevenTargetFrame.Register ();
					App.game.guiMgr.ShowFrame ("SevenTarget",false);
					SevenTargetFrame.Instance.CreateTargetRewardByDay (cResponse);
				}
			}
			else
			{
				SevenTargetFrame.Instance.CreateTargetRewardByDay (cResponse);
			}
			ConnectingFrame.EndConnect ();
			Debuger.Log("ResponseSevenTargetDay");
		}
		/// <summary>
		/// Sends both the day and the reward id. ResponseSevenTargetReward ends the wait.
		/// </summary>
		public static void SendSevenTargetReward(int day, int id)
		{
			ConnectingFrame.StartConnect();
			gift.ServenDayReward cFind1 = new gift.ServenDayReward ();
			cFind1.day = day;
			cFind1.id = id;
			byte[] msgData = SysUtil.GetByteFromProtoBuf(cFind1);
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)GiftModule.Id, (int)gift.AckCode.ask_seven_reward), msgData);
			App.game.netMgr.SendMsg(msg);
			
			Debuger.Log("SendSevenTargetDay");
		}
		public static void ResponseSevenTargetReward(NetMsg msg)
		{
			gift.ServenDayRewardResponse cResponse = SysUtil.DeserializeProtobuf<gift.ServenDayRewardResponse>(msg.Value);
			// Instance is not null-checked, so this reply depends on SevenTargetFrame being open.
			SevenTargetFrame.Instance.SetTargetRewardGet (cResponse.id);
			Debuger.Log("ResponseSevenTargetReward");
			ConnectingFrame.EndConnect ();
		}
		#endregion
	}
}
