/*
 * Static request/response pairs for the homeland screens: home page, fields, friends, message
 * board, occupation and guarding, fights, chest and interactions. Most request methods first call
 * ConnectingFrame.StartConnect. Each one fills a protobuf message, serializes it with
 * SysUtil.GetByteFromProtoBuf and sends it through App.game.netMgr under an id built by
 * SysUtil.MsgIdSplice(38, sub-id). The matching response handler deserializes msg.Value and pushes
 * the fields into a frame's static Instance. It then calls ConnectingFrame.EndConnect, which
 * closes the indicator the request opened. The class holds no state of its own; everything shown
 * lives in the frame singletons. Several handlers first register and show their frame when
 * Instance is null, because the frame's methods can only be called once Instance exists.
 */
namespace Seed
{
    using homeland;
    internal class MsgHomeland
    {
		/// <summary>
		/// Asks for the home page of roleid, which is answered by ResponseHomePage. The fight and
		/// interaction handlers also call this with HomelandFrame.Instance.homeroleid to redraw the
		/// home currently on screen.
		/// </summary>
		public static void RequestHomePage(long roleid)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomePage req = new HomePage();
            req.role_id = roleid;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 0), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("RequestHomePage");
		}

		/// <summary>
		/// If the reply fails to deserialize, only the connecting indicator is closed. Otherwise
		/// the frame is created if needed and then filled in this order: owner stats, each field,
		/// chest timer, enemy list and occupier.
		/// </summary>
		public static void ResponseHomePage(NetMsg msg)
		{
            HomePageResponse respo = SysUtil.DeserializeProtobuf<HomePageResponse>(msg.Value);
            if (respo == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

            if (HomelandFrame.Instance == null)
            {
                // Register must run before ShowFrame and before any Instance call below, since
                // Instance is null until the frame is registered.
                HomelandFrame.Register(false);
                App.game.guiMgr.ShowFrame("Homeland", false);
            }

            HomelandFrame.Instance.SetHomeInfo(respo.role_id, respo.nickname, respo.career, respo.level, respo.exp, respo.status);
            foreach (var info in respo.field_list)
            {
                // The status int from the server is cast straight to HomelandFrame.LandStatus, so
                // its values must line up with that enum.
                HomelandFrame.Instance.SetLandInfo(info.field_id, (HomelandFrame.LandStatus)info.status, info.seed_id, info.seed_at);
            }
			
			HomelandFrame.Instance.setChestInfo(respo.chest_time, respo.chest_max_time);
			// The enemy list is cleared first so that a repeated page response replaces the
			// previous enemies instead of adding to them.
			HomelandFrame.Instance.clearEnemy();
			for(int i = 0; i < respo.occupys.Count; i++)
				HomelandFrame.Instance.AddEnemy(respo.occupys[i].career);
			
			// When own is absent, zeros and an empty name are passed, so the frame's owner info is
			// overwritten instead of keeping the previous home's occupier.
			if (respo.own != null)
				HomelandFrame.Instance.setOwnerInfo(respo.own.role_id, respo.own.name, respo.own.level, respo.own.career, respo.own.time);
			else
				HomelandFrame.Instance.setOwnerInfo(0, string.Empty, 0, 0, 0);
			
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseHomePage");
		}
		
		/// <summary>
		/// Every type except 5 sends var as the literal "0,1000". Type 5 sends rolename instead,
		/// which is an empty string when the caller omits it.
		/// </summary>
		public static void RequestFriendList(int t, string rolename = "")
		{
            ConnectingFrame.StartConnect(string.Empty);
            FriendList req = new FriendList();
            req.type = t;
            req.@var = "0,1000";
			if (t == 5)
				req.@var = rolename;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 5), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("RequestHomeLandFriendList");
		}
		
		/// <summary>
		/// The reply is dropped if HomelandFrame is not open. Otherwise the list is cleared and
		/// each entry is added, so each response replaces the whole friend list.
		/// </summary>
		public static void ResponseFriendList(NetMsg msg)
		{
            FriendListResponse respo = SysUtil.DeserializeProtobuf<FriendListResponse>(msg.Value);
            if (HomelandFrame.Instance == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

			HomelandFrame.Instance.ClearFriendList();
            foreach (var info in respo.list)
            {
				HomelandFrame.Instance.AddFriend(info.role_id, info.nickname, info.level, info.home_level, info.status, info.career);
            }
			
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFriendList");
		}
		
		/// <summary>
		/// operate_var defaults to -1 when the caller has no extra value for the operation.
		/// </summary>
		public static void RequestOperate(long role_id, int field_id, int operate_id, int operate_var=-1)
		{
            ConnectingFrame.StartConnect(string.Empty);
            FieldOperate req = new FieldOperate();
            req.role_id = role_id;
            req.field_id = field_id;
            req.operate_id = operate_id;
            req.operate_var = operate_var;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 2), msg_body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("RequestOperate");
		}
		
		public static void ResponseOperate(NetMsg msg)
		{
			Debuger.Log("ResponseOperate");
            FieldOperateResponse respo = SysUtil.DeserializeProtobuf<FieldOperateResponse>(msg.Value);
            if (HomelandFrame.Instance == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

			// The ids passed on come from the server's reply, not from the request, so the frame
			// applies what the server echoed back.
			HomelandFrame.Instance.OperateSuccess(respo.role_id, respo.field_id, respo.operate_id, respo.operate_var);

            ConnectingFrame.EndConnect();
		}
		
		/// <summary>
		/// Pushes a new home level and exp into HomelandFrame. No request in this class sends it.
		/// It is dropped if the frame is closed, but EndConnect is still called.
		/// </summary>
		public static void ResponseHomeLevelUpdate(NetMsg msg)
		{
            HomeLevelUpdate respo = SysUtil.DeserializeProtobuf<HomeLevelUpdate>(msg.Value);
            if (HomelandFrame.Instance == null)
            {
                ConnectingFrame.EndConnect();
                return;
            }

			HomelandFrame.Instance.HomeLevelUpdate(respo.level, respo.exp);
			
            ConnectingFrame.EndConnect();
            Debuger.LogError("ResponseOperate");
		}
		
		/// <summary>
		/// index and size select which page of board messages to fetch. The reply is handled by
		/// ResponseHomeMessage.
		/// </summary>
		public static void RequestHomeMessage(long roleId, int index, int size)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeMessage req = new HomeMessage();
            req.role_id = roleId;
			req.index = index;
			req.size = size;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 15), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// Shared by own and other players' boards. Messages are appended in server order, and this
		/// handler does not clear the list first.
		/// </summary>
		public static void ResponseHomeMessage(NetMsg msg)
		{
            HomeMessageResponse respo = SysUtil.DeserializeProtobuf<HomeMessageResponse>(msg.Value);

            if (HomelandMessageBoardFrame.Instance == null)
            {
                HomelandMessageBoardFrame.Register();
                App.game.guiMgr.ShowFrame("HomelandMessageBoard");
            }

            for (int i = 0; i < respo.logs.Count; i++)
            {
                HomelandMessageBoardFrame.Instance.addMessage(respo.logs[i].id, respo.logs[i].role_id, respo.logs[i].nickname, respo.logs[i].career, respo.logs[i].level, respo.logs[i].vip, respo.logs[i].message, respo.logs[i].created_at);
            }
			
			// roleID is stored on the frame so that ResponseSendHomeMessage can later refresh the
			// same board.
			HomelandMessageBoardFrame.Instance.roleID = respo.role_id;
			HomelandMessageBoardFrame.Instance.setPopularity((int)respo.popularity);
			// The board counts as the player's own only when its owner id equals the local user
			// id.
			if (respo.role_id == App.game.localUserData.UserID)
				HomelandMessageBoardFrame.Instance.setMyBoard(true);
			else
				HomelandMessageBoardFrame.Instance.setMyBoard(false);
			HomelandMessageBoardFrame.Instance.setMessageIndex(respo.index);
			// setMessageBoard runs last, after the messages, owner flag and index are stored on
			// the frame.
			HomelandMessageBoardFrame.Instance.setMessageBoard();
			
            ConnectingFrame.EndConnect();
            Debuger.LogError("response homemessage");
		}
		
		/// <summary>
		/// Asks for the record log of roleId. The reply is shown by ResponseHomeRecordLog in the
		/// same message board frame.
		/// </summary>
		public static void RequestHomeRecordLog(long roleId)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeRecordLog req = new HomeRecordLog();
            req.role_id = roleId;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 13), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// Works like ResponseHomeMessage, but adds log records instead of messages, sets no
		/// popularity or index, and switches the frame with setLogBoard.
		/// </summary>
		public static void ResponseHomeRecordLog(NetMsg msg)
		{
            HomeRecordLogResponse respo = SysUtil.DeserializeProtobuf<HomeRecordLogResponse>(msg.Value);

            if (HomelandMessageBoardFrame.Instance == null)
            {
                HomelandMessageBoardFrame.Register();
                App.game.guiMgr.ShowFrame("HomelandMessageBoard");
            }

            for (int i = 0; i < respo.logs.Count; i++)
            {
                HomelandMessageBoardFrame.Instance.addLog(respo.logs[i].id, respo.logs[i].type, respo.logs[i].role_id, respo.logs[i].nickname, respo.logs[i].param, respo.logs[i].created_at, respo.logs[i].third_id, respo.logs[i].third_name, respo.logs[i].value);
            }
			
			HomelandMessageBoardFrame.Instance.roleID = respo.role_id;
			if (respo.role_id == App.game.localUserData.UserID)
				HomelandMessageBoardFrame.Instance.setMyBoard(true);
			else
				HomelandMessageBoardFrame.Instance.setMyBoard(false);
			HomelandMessageBoardFrame.Instance.setLogBoard();
			
            ConnectingFrame.EndConnect();
            Debuger.LogError("response recordlog");
		}
		
		/// <summary>
		/// Posts message to the board of roleId.
		/// </summary>
		public static void SendHomeMessage(long roleId, string message)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeMessageWrite req = new HomeMessageWrite();
            req.role_id = roleId;
			req.message = message;
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 19), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// The reply's fields are not read. It refreshes the board for the roleID the frame stored,
		/// and it reads HomelandMessageBoardFrame.Instance directly, so that frame has to be open
		/// when this runs.
		/// </summary>
		public static void ResponseSendHomeMessage(NetMsg msg)
		{
            HomeMessageWriteResponse respo = SysUtil.DeserializeProtobuf<HomeMessageWriteResponse>(msg.Value);

			HomelandMessageBoardFrame.Instance.refreshMessageBoard(HomelandMessageBoardFrame.Instance.roleID);
            ConnectingFrame.EndConnect();
            Debuger.LogError("response send homeMessage");
		}
		
		public static void DeleteHomeMessage(int id)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeMessageDelete req = new HomeMessageDelete();
            req.id = id;
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 17), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// Closes the indicator before deserializing, then shows a localized tip looked up by text
		/// id.
		/// </summary>
		public static void ResponseDeleteHomeMessage(NetMsg msg)
		{
            Debuger.LogError("response delete homeMessage");
            ConnectingFrame.EndConnect();
            HomeMessageDeleteResponse respo = SysUtil.DeserializeProtobuf<HomeMessageDeleteResponse>(msg.Value);

            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000515));
		}
		
		/// <summary>
		/// Asks to enter the occupation view of enemyID. The reply branches on
		/// HomelandFrame.Instance.isOccupy, so the homeland frame has to be open.
		/// </summary>
		public static void HomelandOccupationEnter(long enemyID)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeOccupyEnter req = new HomeOccupyEnter();
            req.target_id = enemyID;
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 21), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// isOccupy picks the screen. When true, the occupation frame lists the player's pets with
		/// status and the target's pets without status. When false, the guard frame lists the
		/// player's pets and the remaining guard time.
		/// </summary>
		public static void ResponseHomelandOccupationEnter(NetMsg msg)
		{
            HomeOccupyEnterResponse respo = SysUtil.DeserializeProtobuf<HomeOccupyEnterResponse>(msg.Value);
			
			
			if (HomelandFrame.Instance.isOccupy)
			{
	            if (HomelandOccupationFrame.Instance == null)
	            {
	                HomelandOccupationFrame.Register();
	                App.game.guiMgr.ShowFrame("HomelandOccupation");
	            }
				
				for (int i = 0; i < respo.self_pets.Count; i++)
				{
					HomelandOccupationFrame.Instance.addPetInfo(respo.self_pets[i].pet_id, respo.self_pets[i].qulity, respo.self_pets[i].combat, respo.self_pets[i].status);
				}
				
				for (int j = 0; j < respo.target_pets.Count; j++)
				{
					HomelandOccupationFrame.Instance.addEnemyPetItem(respo.target_pets[j].pet_id, respo.target_pets[j].qulity, respo.target_pets[j].combat);
				}
				
				HomelandOccupationFrame.Instance.setEnemyName(respo.target_name);
				// The pet list item is built only after every pet above has been added.
				HomelandOccupationFrame.Instance.setMyPetListItem();
			}
			else
			{
                if (HomelandGuardFrame.Instance == null)
                {
                    HomelandGuardFrame.Register();
                    App.game.guiMgr.ShowFrame("HomelandGuard");
                }

                // A pet whose mapped state is 3 is passed to petItemIsGuarding and also added via
                // addPetInfo like every other pet. This loop only sets isGuarding to true and
                // never clears it.
                for (int i = 0; i < respo.self_pets.Count; i++)
                {
					if (HomelandGuardFrame.Instance.getHomePetState(respo.self_pets[i].status) == 3) //守护宠物
					{
						HomelandGuardFrame.Instance.isGuarding = true;
						HomelandGuardFrame.Instance.petItemIsGuarding(respo.self_pets[i].pet_id, respo.self_pets[i].qulity, respo.self_pets[i].combat);
					}
					
                    HomelandGuardFrame.Instance.addPetInfo(respo.self_pets[i].pet_id, respo.self_pets[i].qulity, respo.self_pets[i].combat, respo.self_pets[i].status);
                }

                HomelandGuardFrame.Instance.setMyPetListItem();
				
				Debuger.LogError("guard reamin second: " + respo.time_leave);
				// The server's time_leave is passed unchanged to the guard frame.
				HomelandGuardFrame.Instance.guardTime(respo.time_leave);
			}

            ConnectingFrame.EndConnect();
            Debuger.LogError("response occupationEnter");
		}
		
		/// <summary>
		/// Sends exactly three pet ids in the given order. Unlike most requests here, it does not
		/// call ConnectingFrame.StartConnect.
		/// </summary>
		public static void HomelandGuardStart(int firstPetID, int secondPetID, int thirdPetID)
		{
            HomeOccupyDefend req = new HomeOccupyDefend();
			req.pets.Add(firstPetID);
			req.pets.Add(secondPetID);
			req.pets.Add(thirdPetID);
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 25), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// Sends the target, three pet ids in order, and the occupy flag. The reply is handled by
		/// ResponseHomelandFightStart.
		/// </summary>
		public static void HomelandFightStart(long enemyID, int firstPetID, int secondPetID, int thirdPetID, bool occupy)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeOccupyAttack req = new HomeOccupyAttack();
            req.target_id = enemyID;
			req.pets.Add(firstPetID);
			req.pets.Add(secondPetID);
			req.pets.Add(thirdPetID);
			req.occupy = occupy;
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 23), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		public static void ResponseHomelandFightStart(NetMsg msg)
		{
            HomeOccupyAttackResponse respo = SysUtil.DeserializeProtobuf<HomeOccupyAttackResponse>(msg.Value);

			// An empty hurts list means there is no fight to play. The handler refreshes the
			// viewed home page and shows a tip. The indicator opened by RequestHomePage is closed
			// later by ResponseHomePage.
			if (respo.hurts.Count <= 0)
			{
				RequestHomePage(HomelandFrame.Instance.homeroleid);
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000052));
				return;
			}
			
            if (HomelandFightFrame.Instance == null)
            {
                HomelandFightFrame.Register();
                App.game.guiMgr.ShowFrame("HomelandFight");
            }

            HomelandFightFrame.Instance.setMyName();
            HomelandFightFrame.Instance.setEnemyName(respo.defend_name);
			// first_id and win_id come from the server, so the fight's outcome is decided before
			// playback starts.
			HomelandFightFrame.Instance.setFirst(respo.first_id);
			HomelandFightFrame.Instance.setWinner(respo.win_id);

			for (int i = 0; i < respo.hurts.Count; i++)
			{
				Debuger.LogError("hurt: " + respo.hurts[i].hurt);
				HomelandFightFrame.Instance.addFightInfo(respo.hurts[i].attack_id, respo.hurts[i].attack_blood, respo.hurts[i].defense_id, respo.hurts[i].defense_blood, respo.hurts[i].hurt, respo.hurts[i].is_double, respo.hurts[i].is_lose, respo.hurts[i].round, respo.hurts[i].is_self);
			}

			for (int j = 0; j < respo.self_pets.Count; j++)
			{
				// j is the slot index within self_pets, so slot positions follow the server's
				// order. The first argument is true for the player's side and false for the
				// defenders below.
				HomelandFightFrame.Instance.setPetInfo(true, j, respo.self_pets[j].pet_id, respo.self_pets[j].qulity);
			}
			
			for (int k = 0; k < respo.defend_pets.Count; k++)
			{
				HomelandFightFrame.Instance.setPetInfo(false, k, respo.defend_pets[k].pet_id, respo.defend_pets[k].qulity);
			}
			
			// HomelandFight is a separate singleton from HomelandFightFrame. It is started only
			// after all rounds and pets have been loaded into the frame.
			HomelandFight.Instance.startFight(true);

            ConnectingFrame.EndConnect();
            Debuger.LogError("response fightstart");
		}
		
		public static void HomelandChestReceive()
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeChestReceive req = new HomeChestReceive();
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 27), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// The indicator closes before the award check. A tip appears only when award is above 0,
		/// with the award inserted as the text's argument. For example, an award of 50 gives one
		/// tip with "50" filled in.
		/// </summary>
		public static void ResponseHomelandChestReceive(NetMsg msg)
		{
            HomeChestReceiveResponse respo = SysUtil.DeserializeProtobuf<HomeChestReceiveResponse>(msg.Value);

            ConnectingFrame.EndConnect();
			
			if (respo.award > 0)
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000114, new string[] { respo.award.ToString() }));
		}
		
		/// <summary>
		/// Sends an empty request to open the interaction screen.
		/// </summary>
		public static void HomelandMolestEnter()
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeInteractionEnter req = new HomeInteractionEnter();
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 29), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		public static void ResponseHomelandMolestEnter(NetMsg msg)
		{
			HomeInteractionEnterResponse respo = SysUtil.DeserializeProtobuf<HomeInteractionEnterResponse>(msg.Value);

			// With no roles, the screen is not opened. The viewed home is refreshed and a tip is
			// shown instead.
			if (respo.roles.Count <= 0)
			{
				ConnectingFrame.EndConnect();
				RequestHomePage(HomelandFrame.Instance.homeroleid);
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8900317));
				return;
			}
			
			if (HomelandMolestFrame.Instance == null)
            {
                HomelandMolestFrame.Register();
                App.game.guiMgr.ShowFrame("HomelandMolest");
            }
			
			// Existing items are cleared so a reopened screen does not keep the previous lists.
			HomelandMolestFrame.Instance.CLearItems();
			
			for (int i = 0; i < respo.roles.Count; i++)
			{
				HomelandMolestFrame.Instance.addEnemyItem(respo.roles[i].id, respo.roles[i].name, respo.roles[i].level, respo.roles[i].home_level, respo.roles[i].career);
			}
			
			for (int j = 0; j < respo.infos.Count; j++)
			{
				HomelandMolestFrame.Instance.addMolestInfo(respo.infos[j].type, respo.infos[j].number, respo.infos[j].max);
			}
			
			for (int k = 0; k < respo.logs.Count; k++)
			{
				HomelandMolestFrame.Instance.addNewsItem(respo.logs[k].type, respo.logs[k].name);
			}
			
			HomelandMolestFrame.Instance.refreshMolestInfo();
			
			// The empty case returned above, so at least one role has been added by the time
			// choseFirstPlayer runs.
			HomelandMolestFrame.Instance.choseFirstPlayer();
			
            ConnectingFrame.EndConnect();
		}
		
		/// <summary>
		/// type selects the kind of interaction done to roleID.
		/// </summary>
		public static void HomelandMolest(int type, long roleID)
		{
            ConnectingFrame.StartConnect(string.Empty);
            HomeInteraction req = new HomeInteraction();
			req.target_id = roleID;
			req.type = type;
			
            byte[] msg_body = SysUtil.GetByteFromProtoBuf((ProtoBuf.IExtensible)req);
			
			NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(38, 31), msg_body);
            App.game.netMgr.SendMsg(msg);
		}
		
		/// <summary>
		/// Reads HomelandMolestFrame.Instance directly, so the interaction screen has to be open.
		/// It marks the type as used and adds a news item naming the target.
		/// </summary>
		public static void ResponseHomelandMolest(NetMsg msg)
		{
			HomeInteractionResponse respo = SysUtil.DeserializeProtobuf<HomeInteractionResponse>(msg.Value);
			
			HomelandMolestFrame.Instance.hasMolest(respo.type);
			HomelandMolestFrame.Instance.addNewsItem(respo.type, respo.target_name);
			
            ConnectingFrame.EndConnect();
		}
    }
}
