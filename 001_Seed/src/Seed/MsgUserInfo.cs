/*
 * Client-side request and response handlers for the bag, equipment wearing, fashion items and
 * treasure tickets. Each Send method builds a protobuf request and serializes it with
 * SysUtil.GetByteFromProtoBuf. It wraps the bytes in a NetMsg whose id comes from
 * SysUtil.MsgIdSplice and sends it through App.game.netMgr. Most Send methods first open the
 * ConnectingFrame overlay, and the matching Response method closes it with EndConnect after it
 * deserializes the reply and updates BagMgr, ModulBagMgr, FashionMgr, localUserData or whichever
 * frame is open. Bag requests set BagFrame.isCLicked and their replies clear it, while fashion
 * replies act on FashionMgr.CurFashionID rather than on an id carried in the reply.
 */
using System;
using pkg;


namespace Seed
{
    /// <summary>
    /// 背包
    /// </summary>
    class MsgUserInfo
    {
        /// <summary>
        /// 查询 背包
        /// </summary>
        public static void SendFindMainBagObj()
        {
            // The request has no fields, and unlike most sends here it opens no ConnectingFrame
            // overlay, so ResponseFindMainBagObj does not close one.
            FindMainPackage fp = new FindMainPackage();

            Byte[] value = SysUtil.GetByteFromProtoBuf(fp);
            // Every request in this file passes 9 as the first MsgIdSplice argument and a
            // different second argument for each action, and the server's reply is routed to the
            // matching Response method.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 0), value);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// 请求 查询背包 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseFindMainBagObj(NetMsg msg)
        {
            Debuger.Log("ResponseFindMainBagObj");
            FindMainPackageResponse findRes = new FindMainPackageResponse();
            findRes = SysUtil.DeserializeProtobuf<FindMainPackageResponse>(msg.Value);

            Debuger.Log("FindBagObjResponse Count ====> " + findRes.list.Count);

            s_item_info.s_item_info_data item = null;

            // The reply is treated as a full snapshot: clearing first means items absent from the
            // reply disappear and no item is counted twice when the query is repeated.
            BagMgr.Instance.Clear(); 

            Debuger.Log("....." + "add item" + " =====>");
            for (int i = 0; i < findRes.list.Count; i++)
            {
                ItemInfo info = findRes.list[i];
                // Entries are added with true as the third argument and zeros for the last two,
                // whereas ResponseSyncPackage passes false and the server's from value for single
                // changes.
                BagMgr.Instance.AddItem(info.item_id, info.item_num, true, 0, 0);
            }
            
        }


        /// <summary>
        /// 发送 请求出售物品 
        /// </summary>
        public static void SendSellItem(int itemId ,int num)
        {
            // The overlay opened here stays up until ResponseSellItem calls EndConnect, which it
            // does on success and on failure.
            ConnectingFrame.StartConnect(string.Empty);
            if (BagFrame.Instance != null)
            {
                // isCLicked is set before sending and cleared when the reply arrives, so it
                // marks a request still in flight for the bag screen.
                BagFrame.Instance.isCLicked = true;
            }
            SellItem se = new SellItem();
            se.item_id = itemId;
            se.sell_num = num;

            Byte[] value = SysUtil.GetByteFromProtoBuf(se);
            // The request carries only the item id and count; the bag contents themselves change
            // through the server's sync messages, not in ResponseSellItem.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 3), value);
            App.game.netMgr.SendMsg(netMsg);

        }

        /// <summary>
        /// 收到 请求 出售物品 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseSellItem(NetMsg msg)
        {
            SellItemResponse se = new SellItemResponse();
            se = SysUtil.DeserializeProtobuf<SellItemResponse>(msg.Value);
            // On failure the flag is cleared and the overlay is closed, so the bag screen
            // no longer sees the request as pending.
            if (se.state)
            {
                // Success only drives the bag screen's own refresh when that screen is open;
                // nothing in BagMgr is changed by this handler.
                if (BagFrame.Instance != null)
                {
                    BagFrame.Instance.isCLicked = false;
                    BagFrame.Instance.ResponseSellItem();
                }
            }
            else if (BagFrame.Instance != null)
            {
                BagFrame.Instance.isCLicked = false;
            }
            Debuger.Log("ResponseSellItem");
            // EndConnect runs on both outcomes, balancing the StartConnect in SendSellItem.
            ConnectingFrame.EndConnect();
        }


        /// <summary>
        /// 请求 使用物品 
        /// </summary>
        public static void SendUseItem(int itemId, int num)
        {
            // The overlay is balanced by EndConnect in ResponseUseItem on either outcome.
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendUseItem");
            // Pending newly-added markers are cleared before the request, so the items the server
            // syncs back for this use are the only ones collected; only the open bag has them (an
            // item is also used from the stamina tips).
            if (BagFrame.Instance != null)
            {
                ModulBagMgr.Instance.ClearAddBagItems();
                BagFrame.Instance.isCLicked = true;
            }
            UseItem use = new UseItem();

            use.item_id = itemId;
            use.use_num = num;

            Byte[] value = SysUtil.GetByteFromProtoBuf(use);
            // The count is sent as given; no check against the bag's stock is made on the client
            // before sending.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 5), value);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// 请求 使用物品   
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseUseItem(NetMsg msg)
        {
            UseItemResponse use = new UseItemResponse();
            use = SysUtil.DeserializeProtobuf<UseItemResponse>(msg.Value);
            if (use.state)
            {
                if (BagFrame.Instance != null)
                {
                    // Here the refresh runs before the flag is cleared, the reverse of the order
                    // in ResponseSellItem.
                    BagFrame.Instance.ResponseUseItem();
                    BagFrame.Instance.isCLicked = false;
                }
                // The two frames are checked separately, since either, both or neither may be open
                // when the reply arrives.
                if (StaminaTipsFrame.Instance != null)
                {
                    StaminaTipsFrame.Instance.UpdateItem();
                }
            }
            else if (BagFrame.Instance != null)
            {
                BagFrame.Instance.isCLicked = false;
            }
            Debuger.Log("UseItemResponse");
            ConnectingFrame.EndConnect();
        }



        /// <summary>
        /// 发送 分解 物品  
        /// </summary>
        public static void SendDecompose(int itemId, int num)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendDecompose");
            if (BagFrame.Instance != null)
            {
                BagFrame.Instance.isCLicked = true;
            }
            // Unlike SendUseItem and SendWear, the added-item markers are cleared even when the
            // bag screen is closed.
            ModulBagMgr.Instance.ClearAddBagItems();
            Discomposite com = new Discomposite();

            com.item_id = itemId;
            com.number = num;

            Byte[] value = SysUtil.GetByteFromProtoBuf(com);
            // The reply is handled by ResponseDecompose, which clears isCLicked before looking at
            // the result.
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 9), value);
            App.game.netMgr.SendMsg(netMsg);


        }


        /// <summary>
        /// 请求 分解物品 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseDecompose(NetMsg msg)
        {
            if (BagFrame.Instance != null)
            {
                // As with sell and use, the flag is cleared whatever the outcome, so a failed
                // breakdown does not leave the bag locked.
                BagFrame.Instance.isCLicked = false;
            }
            DiscompositeResponse com = new DiscompositeResponse();
            com = SysUtil.DeserializeProtobuf<DiscompositeResponse>(msg.Value);
            if (com.state)
            {
                if (BagFrame.Instance != null)
                {
                    // Success reuses BagFrame.ResponseUseItem for the refresh; there is no
                    // separate breakdown refresh call.
                    BagFrame.Instance.ResponseUseItem();
                }
            }
            Debuger.Log("ResponseDecompose");
            ConnectingFrame.EndConnect();
        }


        /// <summary>
        /// 发送 分解绿色装备 
        /// </summary>
        public static void SendDecomposeGreen()
        {
            // The request has no fields, so the server decides which items are broken down; unlike
            // SendDecompose, it neither sets isCLicked nor clears ModulBagMgr's added items.
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendDecomposeGreen");
            DiscompositeGreen com = new DiscompositeGreen();

            Byte[] value = SysUtil.GetByteFromProtoBuf(com);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 13), value);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// 返回 绿色装备分解
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseDecomposeGreen(NetMsg msg)
        {
            DiscompositeGreenResponse com = new DiscompositeGreenResponse();
            com = SysUtil.DeserializeProtobuf<DiscompositeGreenResponse>(msg.Value);
            if (com.state)
            {
                // On success BagFrame's own handler refreshes the screen; on failure only the
                // overlay is closed.
                BagFrame.Instance.ResponseDecomposeGreen();
            }
            Debuger.Log("ResponseDecomposeGreen");
            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// 发送 分解蓝色装备 
        /// </summary>
        public static void SendDecomposeBlue()
        {
            // Same flow as SendDecomposeGreen, with its own message types and sub id, and
            // ResponseDecomposeBlue as the reply handler.
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendDecomposeBlue");
            DiscompositeBlue com = new DiscompositeBlue();

            Byte[] value = SysUtil.GetByteFromProtoBuf(com);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 15), value);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// 返回 蓝色装备分解
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseDecomposeBlue(NetMsg msg)
        {
            DiscompositeBlueResponse com = new DiscompositeBlueResponse();
            com = SysUtil.DeserializeProtobuf<DiscompositeBlueResponse>(msg.Value);
            if (com.state)
            {
                BagFrame.Instance.ResponseDecomposeBlue();
            }
            Debuger.Log("ResponseDecomposeBlue");
            ConnectingFrame.EndConnect();
        }


        /// <summary>
        /// 返回 同步背包  
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseSyncPackage(NetMsg msg)
        {
            // Handles a single item change that arrives without a Send method in this file, and it
            // makes no ConnectingFrame call.
            pkg.SyncItemChange package = new SyncItemChange();
            package = SysUtil.DeserializeProtobuf<SyncItemChange>(msg.Value);
            // The role equipment marks are removed before the change is applied, and only while
            // Bag.Instance exists.
            if (Bag.Instance != null)
            {
                ModulBagMgr.Instance.RemoveRoleEquip();
            }
            Debuger.Log("<color=gray>package" + " && " +"add item</color>");
            
            // number is passed through unchanged, and only a value above zero leads to the
            // equipment comparison: with number 3 the item is compared against what the role
            // wears, with 0 or -1 it is not.
            BagMgr.Instance.AddItem(package.item_id, package.number, false, package.from, 0);
            if (package.number > 0)
            {
                BagMgr.Instance.CompareRoleEquipById(package.item_id);
            }
        }

        /// <summary>
        /// 发送 穿戴装备 
        /// </summary>
        public static void SendWear(int itemId)
        {
            // The added-item markers are cleared only when the bag screen is open, matching
            // SendUseItem.
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendWear");
            if (BagFrame.Instance != null)
            {
                ModulBagMgr.Instance.ClearAddBagItems();
                BagFrame.Instance.isCLicked = true;
            }
            Wear wear = new Wear();

            wear.item_id = itemId;
            // This log line reads usingequip from BagMgr's entry for the item before the request
            // is serialized.
            Debuger.Log("bag info 0====>" + BagMgr.Instance.GetItemById(itemId).usingequip + "======>" + itemId);
            Byte[] value = SysUtil.GetByteFromProtoBuf(wear);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 11), value);
            App.game.netMgr.SendMsg(netMsg);
        }

        /// <summary>
        /// 返回 穿戴装备   
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseWear(NetMsg msg)
        {
            WearResponse wear = new WearResponse();
            wear = SysUtil.DeserializeProtobuf<WearResponse>(msg.Value);

            if (wear.state)
            {
                // UpdateEquip runs on success whether or not the bag screen is open; every step
                // below it needs the screen.
                BagMgr.Instance.UpdateEquip();
                if (BagFrame.Instance != null)
                {
                    BagFrame.Instance.isCLicked = false;
                    BagFrame.Instance.ResponseWear();
                    Debuger.Log("<color=green>wear equip" + " && " + "add role equip</color>");
                    // AddRoleEquip runs after the screen's ResponseWear, so the equipment marks
                    // are rebuilt after the wear result is shown.
                    ModulBagMgr.Instance.AddRoleEquip();

                    
                    // The bag is redrawn with "1" when the current tab is BagTagE.All and with "2"
                    // for any other tab.
                    if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
                    {
                        BagFrame.Instance.RefreshBag("1");
                    }
                    else
                    {
                        BagFrame.Instance.RefreshBag("2");
                    }
                    
                }
               
            }

            // EndConnect runs on success and on failure, balancing the StartConnect in SendWear.
            Debuger.Log("ResponseWear");
            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// 查询玩家时装背包
        /// </summary>
        public static void FindPackageFashion()
        {
            // The overlay is closed in FindPackageFashionResponse after the profile frame has been
            // filled.
            ConnectingFrame.StartConnect(string.Empty);
            FindPackageFashion fp = new FindPackageFashion();

            Byte[] value = SysUtil.GetByteFromProtoBuf(fp);

            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 18), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("FindPackageFashion");
        }

        /// <summary>
        /// 接收玩家时装信息
        /// </summary>
        /// <param name="msg"></param>
        public static void FindPackageFashionResponse(NetMsg msg)
        {
            FindPackageFashionResponse res = new FindPackageFashionResponse();
            res = SysUtil.DeserializeProtobuf<FindPackageFashionResponse>(msg.Value);
            // The fashion list is rebuilt from scratch on each reply, so entries the server no
            // longer lists are dropped.
            FashionMgr.Instance.ClearFashionList();
            for (int i = 0; i < res.fashions.Count; i++)
            {
                // Each item id is looked up in s_fashion_info, and entries whose sell_status is 2
                // are left out of FashionMgr.
                if (s_fashion_info.GetDataById(res.fashions[i].item_id).sell_status != 2)
                {
                    FashionInfo info = new FashionInfo();
                    info.fashionid = res.fashions[i].item_id;
                    info.level = res.fashions[i].level;
                    // state 2 marks a fashion the server reports as used and state 1 one that is
                    // owned but not used; for example, used true gives state 2.
                    if (res.fashions[i].used == true)
                    {
                        info.state = 2;
                    }
                    else
                    {
                        info.state = 1;
                    }
                    FashionMgr.Instance.AddFashion(info);
                }
            }
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.bFashion = true;
                ProfileFrame.Instance.UpdateFashions();
            }
            else
            {
                // This branch runs when Instance is null, so Register and ShowFrame come before
                // any Instance member is touched, and the tab is initialized before the fashions
                // are drawn into it.
                ProfileFrame.Register();
                App.game.guiMgr.ShowFrame("Profile");
                ProfileFrame.Instance.bFashion = true;
                ProfileFrame.Instance.bUpdateProp = true;
                ProfileFrame.Instance.InitFashionTab();
                ProfileFrame.Instance.UpdateFashions();
            }
			ConnectingFrame.EndConnect();
            Debuger.Log("FindPackageFashionResponse");
        }

        /// <summary>
        /// 穿戴时装请求
        /// </summary>
        /// <param name="id"></param>
        public static void WearFashion(int id)
        {
            // The reply handler does not read this id back; it acts on FashionMgr.CurFashionID,
            // which has to name the same item.
            ConnectingFrame.StartConnect(string.Empty);
            pkg.WearFashion wf = new pkg.WearFashion();

            wf.item_id = id;

            Byte[] value = SysUtil.GetByteFromProtoBuf(wf);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 21), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("WearFashion");
        }

        /// <summary>
        /// 穿戴时装响应
        /// </summary>
        /// <param name="msg"></param>
        public static void WearFashionResponse(NetMsg msg)
        {
            WearFashionResponse res = new WearFashionResponse();
            res = SysUtil.DeserializeProtobuf<WearFashionResponse>(msg.Value);
            if (res.state)
            {
                // The item comes from CurFashionID, so a change to that value between request and
                // reply makes this act on a different item.
                FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
                if (info != null)
                {
                    info.state = 2;
                    // type 1 sets the weapon field and calls changeFashion(false); every other
                    // type sets the chest field and calls changeFashion with its default argument.
                    if (info.type == 1)
                    {
                        App.game.localUserData.fashionWeapon = info.fashionid;
                        ProfileFrame.Instance.changeFashion(false);
                    }
                    else
                    {
                        App.game.localUserData.fashionChest = info.fashionid;
                        ProfileFrame.Instance.changeFashion();
                    }
                    FashionMgr.Instance.UpdateFashionState(info.fashionid, 1, info.type);
                    FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
                    ProfileFrame.Instance.UpdateFashionState(info);
                    // The scene model is rebuilt last, after fashionWeapon or fashionChest already
                    // holds the new id.
                    App.game.localUserData.ChangeSceneModel();
                }
            }
			ConnectingFrame.EndConnect();
            Debuger.Log("WearFashionResponse");
        }

        /// <summary>
        /// 卸下时装请求
        /// </summary>
        /// <param name="id"></param>
        public static void UnWearFashion(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pkg.UnWearFashion wf = new pkg.UnWearFashion();

            wf.item_id = id;

            Byte[] value = SysUtil.GetByteFromProtoBuf(wf);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 23), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("UnWearFashion");
        }

        /// <summary>
        /// 卸下时装响应
        /// </summary>
        /// <param name="msg"></param>
        public static void UnWearFashionResponse(NetMsg msg)
        {
            UnWearFashionResponse res = new UnWearFashionResponse();
            res = SysUtil.DeserializeProtobuf<UnWearFashionResponse>(msg.Value);
            if (res.state)
            {
                // Same lookup as WearFashionResponse; state goes back to 1, the owned but not used
                // value.
                FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
                if (info != null)
                {
                    info.state = 1;
                    if (info.type == 1)
                    {
                        // -1 is written to the slot field for the removed fashion's type.
                        App.game.localUserData.fashionWeapon = -1;
                        ProfileFrame.Instance.changeFashion(false);
                    }
                    else
                    {
                        App.game.localUserData.fashionChest = -1;
                        ProfileFrame.Instance.changeFashion();
                    }

                    // Unlike WearFashionResponse, no UpdateFashionState call is made here, only
                    // the UI state update.
                    ProfileFrame.Instance.UpdateFashionState(info);
                    FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
                    App.game.localUserData.ChangeSceneModel();
                }
            }
			ConnectingFrame.EndConnect();
            Debuger.Log("WearFashionResponse");
        }

        /// <summary>
        /// 时装延长时间请求
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public static void FashionExtendTime(int id, int type)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pkg.FashionExtendTime fet = new pkg.FashionExtendTime();

            fet.item_id = id;
            // The int is cast straight to pkg.ExtendTimeType; a C# enum cast does not check that
            // the value is a defined member.
            fet.type = (pkg.ExtendTimeType)type;

            Byte[] value = SysUtil.GetByteFromProtoBuf(fet);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 25), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("FashionExtendTime");
        }

        /// <summary>
        /// 时装延长时间响应
        /// </summary>
        /// <param name="msg"></param>
        public static void FashExtendTimeResponse(NetMsg msg)
        {
            FashExtendTimeResponse res = new FashExtendTimeResponse();
            res = SysUtil.DeserializeProtobuf<FashExtendTimeResponse>(msg.Value);
            if (res.state)
            {
                FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
                if (info != null)
                {
                    info.state = 1;
                    info.uistate = 0;
                    // After an extension the item is worn again with a new request, and its reply
                    // goes through WearFashionResponse, which reads CurFashionID once more.
                    WearFashion(info.fashionid);
                    ProfileFrame.Instance.UpdateFashionUIState(info);
					// UpdateTime is only called after an extension, not after a purchase.
					ProfileFrame.Instance.UpdateTime(info);
                }
            }
			ConnectingFrame.EndConnect();
            Debuger.Log("FashExtendTimeResponse");
        }

        /// <summary>
        /// 购买时装请求
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public static void BuyFashion(int id, int type)
        {
            ConnectingFrame.StartConnect(string.Empty);
            pkg.BuyFashion bf = new pkg.BuyFashion();

            bf.item_id = id;
            // Uses the same ExtendTimeType cast as FashionExtendTime.
            bf.type = (pkg.ExtendTimeType)type;

            Byte[] value = SysUtil.GetByteFromProtoBuf(bf);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 27), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("BuyFashion");
        }

        /// <summary>
        /// 购买时装响应
        /// </summary>
        /// <param name="msg"></param>
        public static void BuyFashionResponse(NetMsg msg)
        {
            BuyFashionResponse res = new BuyFashionResponse();
            res = SysUtil.DeserializeProtobuf<BuyFashionResponse>(msg.Value);
            if (res.state)
            {
                FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
                if (info != null)
                {
                    info.state = 1;
                    info.uistate = 0;
                    // A bought fashion is worn at once by a follow-up WearFashion request, as
                    // after an extension.
                    WearFashion(info.fashionid);
                    ProfileFrame.Instance.UpdateFashionUIState(info);
                }
            }
			ConnectingFrame.EndConnect();
            Debuger.Log("BuyFashionResponse");
        }



        /// <summary>
        /// 查看探宝券 响应 
        /// </summary>
        /// <param name="msg"></param>
        public static void TreasureTicketResponse(NetMsg msg)
        {
            SyncTicketChange change = new SyncTicketChange();
            change = SysUtil.DeserializeProtobuf<SyncTicketChange>(msg.Value);

            // The reply is a delta added to the stored count, for example 5 tickets with change -1
            // leaves 4, while ResponseFindTicket replaces the count outright.
            App.game.localUserData.treasureTicket += change.change;

            Debuger.Log("SyncTicketChange");
        }


        /// <summary>
        /// 查询探宝券 
        /// </summary>
        public static void SendFindTicket()
        {
            // Like SendFindMainBagObj, this query opens no overlay, and its reply does not close
            // one.
            FindTickets findTickets = new FindTickets();

            Byte[] value = SysUtil.GetByteFromProtoBuf(findTickets);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(9, 30), value);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("FindTickets");
        }

        /// <summary>
        /// 查询探宝券 回应 
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseFindTicket(NetMsg msg)
        {
            FindTicketsResponse ticketsResponse = new FindTicketsResponse();
            ticketsResponse = SysUtil.DeserializeProtobuf<FindTicketsResponse>(msg.Value);
            // The count is the number of tickets in the reply, overwriting any total built up by
            // TreasureTicketResponse.
            App.game.localUserData.treasureTicket = ticketsResponse.tickets.Count;

            // The show frame is opened and filled with the full reply only when it is not already
            // open and JPTreasureFrame.openTicket is set; otherwise only the count is updated.
            if (JPTreasureShowFrame.Instance == null && JPTreasureFrame.Instance.openTicket)
            {
                JPTreasureShowFrame.Register();
                App.game.guiMgr.ShowFrame("JPTreasureShow");
                JPTreasureShowFrame.Instance.InitTicket(ticketsResponse);
            }

            Debuger.Log("FindTicketsResponse");
        }

    }
}
