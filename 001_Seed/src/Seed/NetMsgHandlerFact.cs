/*
 * Builds a table of network message handlers and holds the code that reacts to errors the server
 * reports. BuildMsgHandlers receives a NetMsgMgr, builds each message id with SysUtil.MsgIdSplice
 * from two numbers, and passes that id to the manager together with a static handler method.
 * Partway through, it calls BuildErrorMsgHandlers, which maps one id to ErrorMsgHandlers. That
 * handler deserializes a protobuf LogicError and shows a tip, a dialog or a follow-up request for
 * its id. If the id has no case of its own, it falls back to a text table, and it then calls
 * ConnectingFrame.EndConnect. Two more entry points show dialogs for HTTP error codes and for
 * plain message strings.
 */
using UnityEngine;

namespace Seed
{
	// 为消息注册相应的回调 -> 在Factory中查找相对应Tag的响应方法   
	class NetMsgHandlerFact
	{
		#region  CODE
		/// <summary>
		/// Has no body: every member of this class is static, so an instance carries no state and
		/// nothing in the class depends on one being created.
		/// </summary>
		public NetMsgHandlerFact ()
		{
		}  
		
		// @summary This is the start process where we register BuildRequestHandlers   
		public static void BuildMsgHandlers(NetMsgMgr mgr)
		{
            //注册Socket链接消息
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 0), SockError.SocketPingHandler);
            //心跳
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 3), MsgShared.ResponseGameOnStart);
            //home键
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 7), MsgShared.ResponsePressHome);
            //Socket非法数据
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 12), MsgShared.ResponseIllegalThread);
            //服务器时间
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 10), MsgShared.ResponseServerTime);

            // BuildMsgHandlers makes one RegisterMsgHandleCallback call per message id, each id
            // built by SysUtil.MsgIdSplice from two small integers. The handlers are passed as
            // method groups, so none of them runs here; this method only computes ids and hands
            // them to the manager. The ids with 0 as their first number are registered just above,
            // and the 0-group error id is added later through BuildErrorMsgHandlers. From this
            // line on, the first number is 1 for the player and scene messages.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 1), MsgScene.ResponsePlayerInitialize);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 2), MsgPlayer.ResponsePlayerExit);
            // Move and stop use 3 and 4, while the attack variants below use 22 and 23; second
            // numbers are not ordered by meaning, so each value has to be read from this list
            // rather than inferred from its neighbours.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 3), MsgPlayer.ResponsePlayerMove);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 4), MsgPlayer.ResponsePlayerStop);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 22), MsgPlayer.ResponseAttackMove);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 23), MsgPlayer.ResponseAttackStopMove);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 5), MsgPlayer.ResponseRepairPosition);
			// Skill and damage, ids 20 and 9, go to MsgPlayer like the movement messages; whatever
			// class owns a handler, only its signature has to fit the callback type that
			// RegisterMsgHandleCallback expects.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 20), MsgPlayer.ResponsePlayerSkill);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 9), MsgPlayer.ResponsePlayerDamage);

            // Death and revive take 6 and 13 of group 1, both handled in MsgPlayer.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 6), MsgPlayer.ResponsePlayerDead);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 13), MsgPlayer.ResponsePlayerRevive);
			
			// Group 1 is split between two handler classes: entering a map, game start, robot
			// master change and leaving the city go to MsgScene, the rest to MsgPlayer, so the
			// handling class cannot be told from the first number of an id.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (1, 11), MsgScene.ResponseEnterMap);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (1, 15), MsgPlayer.ResponseRefreshActorGroup);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (1, 17), MsgPlayer.ResponseTouchProps);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (1, 14), MsgScene.ResponseGameStart);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 31), MsgScene.ResponseChangeRobotMaster);

            // Skill sync, active actor list and held skill release take 18, 19, 25 and 27. Not
            // every group 1 id is in this block: 33 is registered much later for MsgCounterpart,
            // so a new group 1 number has to be checked against the whole method.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 18), MsgPlayer.ResponseSkillEffectSync);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 19), MsgPlayer.ResponseSkillPersistSync);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 25), MsgPlayer.ResponseActorActiveList);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 27), MsgPlayer.ResponseSkillReleaseHold);

            // AI control (28) and leaving the city (30) close the group 1 block; 29 and 32 of
            // group 1 have no registration anywhere in this method.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 28), MsgPlayer.ResponseAIControl);

            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(1, 30), MsgScene.ResponseLeaveCity);


            //*********************account相关***********************//
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(5, 1), MsgAccount.ResponseLogin);
			// Account messages span two first numbers: login above uses 5, while role list, role
			// creation, entering the game and role deletion use 2. The password information,
			// password change and birthday messages further down return to 5, all of them handled
			// by MsgAccount.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (2, 3), MsgAccount.ResponseRoleList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (2, 1), MsgAccount.ResponseCreateRole);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(2,5),MsgAccount.ResponseEnterGame);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (2, 7), MsgAccount.ResponseDeleteRole);
            //*********************account相关***********************//




			//*********************pve相关***********************//
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 31), MsgPVE.ResponseSingleProcess);
			// First number 4 is shared by more classes than any other: MsgPVE here, and later
			// MsgTask, MsgChat, MsgSamsara, MsgCrysis, MsgInviteFriend and MsgCounterpart. Their
			// second numbers are interleaved; for example, MsgPVE uses 1, 4 and 6 while
			// MsgCounterpart uses 8. Any new group 4 id has to be checked against every one of
			// those blocks.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 1), MsgPVE.ResponseCreateSingleMap);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 4), MsgPVE.ResponseRoomList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 10), MsgPVE.ResponseJoinRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 11), MsgPVE.ResponseMemberJoin);			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 13), MsgPVE.ResponseLeaveRoom);
			// MasterChange lacks the Response prefix used elsewhere, but naming does not matter to
			// registration; being referenced through its class name, it is static, and its
			// parameters and return type only have to match the callback delegate.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 14), MsgPVE.MasterChange);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 16), MsgPVE.ResponsePrepare);
			
			// Start waiting is 33, next to the single process message at 31 above; 32 is the group
			// clear message registered a few lines below.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 33), MsgPVE.ResponseStartWaiting);
			
			
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 21), MsgPVE.ResponseChangeTarget);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 32), MsgPVE.ResponseGroupClear);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 24), MsgPVE.ResponseSceneSwitch);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 29), MsgPVE.ResponseRequestReward);
			// Kick, quick join, multi request and kick prepare take 83, 79, 81 and 84. They are
			// listed out of numeric order, so finding a free number needs the whole group 4 list,
			// not just the neighbouring lines.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 83), MsgPVE.ResponseKick);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 79), MsgPVE.ResponseQuickJoin);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 81), MsgPVE.ResponseMultiRequest);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 84), MsgPVE.ResponseKickPrepare);
			// Challenge information, resource challenge, collision trigger and room search use 6,
			// 86, 22 and 68. The room search number 68 lies within the span from 50 to 71 that
			// MsgCrysis uses later.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 6), MsgPVE.ResponseGetChallengeInfo);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 86), MsgPVE.ResponseResourceChallenge);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 22), MsgPVE.ResponseCollisionTrigger);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 68), MsgPVE.ResponseSearchRoom);
			
			// Sweep and map limit increase are 35 and 73 of group 4.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 35), MsgPVE.ResponseSweep);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 73), MsgPVE.ResponseMapLimitAdd);
			
			// 三星奖励相关
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 77), MsgPVE.ResponseReceiveStarGift);
			
			
			//匹配战队
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 90), MsgPVE.ResponseMatchGameSuccess);
			// These two group 4 ids go to MsgTask and MsgChat rather than MsgPVE: entering a
			// resource map is 109 and the match emotion message is 132. MsgTask otherwise uses 15
			// and 17, and MsgChat uses 13, so both classes receive messages under more than one
			// first number.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 109), MsgTask.ResponseEnterResource);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 132), MsgChat.ResponsePveMatchEmotion);
            


            //*********************pve相关***********************//





            //*********************pvp相关***********************//
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,1), MsgPVP.ResponseRoomList);
			// PVP messages use 8 as the first number and, in this block, all go to MsgPVP; room
			// list above is 1 and room creation is 4. MsgTournament later takes 43, 45, 47, 51,
			// 52, 54 and 55 from the same group.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 4), MsgPVP.ResponseCreateRoom);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 22), MsgPVP.ResponseSearchRoom);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 27), MsgPVP.ResponseQuickJoin);
            // Member join (7) is registered before join room (6).
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 7), MsgPVP.ResponseMemberJoin);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 6), MsgPVP.ResponseJoinRoom);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 9), MsgPVP.ResponseLeaveRoom);
			// Leave room and master change are 9 and 10; like MsgPVE, MsgPVP names its master
			// change handler without the Response prefix.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 10), MsgPVP.MasterChange);
			
			// Match success is 31, well apart from the prepare, start match and start waiting
			// numbers 12, 14 and 18 next to it.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 31), MsgPVP.ResponseMatchGameSuccess);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 12), MsgPVP.ResponsePrepare);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 14), MsgPVP.ResponseStartMatch);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 18), MsgPVP.ResponseStartWaiting);
			
			// Room destroy, falling off the cliff, finish, reward request and kick use 25, 24, 17,
			// 20 and 16, and start uses 29 just below.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 25), MsgPVP.ResponseRoomDestory);			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 24), MsgPVP.ResponseFallingOffCliff);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 17), MsgPVP.ResponseFinish);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 20), MsgPVP.ResponseRewardRequest);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 16), MsgPVP.ResponseKick);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 29), MsgPVP.ResponseStart);
			
			//快速开始
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 33), MsgPVP.ResponseSingleStartMatch);
			// Score sync is 36 and the league messages use 39 and 41, placed between the single
			// start match number 33 and the chaos range beginning at 57.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 36), MsgPVP.ResponseSyncScore);

			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 39), MsgPVP.ResponseLeagueInfo);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8, 41), MsgPVP.ResponseSwitchLeagueRanking);
			
			//混战模式
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,57), MsgPVP.ResponseChaosPage);
			// The chaos handlers, all in MsgPVP, use 57, 59, 61 to 65 and 67 to 69; the calls are
			// not in numeric order, with page 57 above and match 61 registered next.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,61), MsgPVP.ResponseChaosMatch);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,67), MsgPVP.ResponseChaosLeave);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,59), MsgPVP.ResponseChaosReward);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,64), MsgPVP.ResponseChaosContinuousKill);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,68), MsgPVP.ResponseChaosFinalReport);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,69), MsgPVP.ResponseChaosScore);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,62), MsgPVP.ResponseChaosStart);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,65), MsgPVP.ResponseChaosStopKill);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(8,63), MsgPVP.ResponseChaosSyncList);

            //*********************pvp相关***********************//




            //*********************profile相关***********************//
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 1), MsgProfile.ResponseProfileInfo);
			// Profile messages use 10 as the first number. Stamina lookup and purchase take 3, 12
			// and 14, and user info and sync take 5 and 6. The VIP entries later add 10 and 15 for
			// MsgProfile, and MsgCounterpart uses 24 and 26 of the same group.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 3), MsgProfile.ResponseGetStamina);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 12), MsgProfile.ResponseFindStaminaBuy);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 14), MsgProfile.ResponseStaminaBuy);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 5), MsgProfile.ResponseGetUserInfo);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 6), MsgProfile.ResponseSync);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 8), MsgProfile.ResponseMenuInfo);

			// Attribute, battle score, profile report and pet combat take 17, 19, 21 and 22; pet
			// combat goes to MsgProfile even though the pet messages otherwise use first number 16
			// and MsgPet.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 17), MsgProfile.ResponseAttribute);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 19), MsgProfile.ResponseBattleScore);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 21), MsgProfile.ResponseFindProfileReport);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(10, 22), MsgProfile.ResponsePetCombat);
            //*********************profile相关***********************//


			
			//*********************错误相关***********************//
			BuildErrorMsgHandlers (mgr);
			//*********************错误相关***********************//




			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 2), MsgUserInfo.ResponseFindMainBagObj);
			// Bag, item and fashion messages use 9, all handled by MsgUserInfo. Selling and using
			// items are 4 and 6, package sync is 17, and the three decompose handlers are 14, 16
			// and 10. Handler names here mix Response-first and Response-last forms, so searching
			// MsgUserInfo by a single pattern misses some of them.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 4), MsgUserInfo.ResponseSellItem);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 6), MsgUserInfo.ResponseUseItem);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 17), MsgUserInfo.ResponseSyncPackage);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 14), MsgUserInfo.ResponseDecomposeGreen);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 16), MsgUserInfo.ResponseDecomposeBlue);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 10), MsgUserInfo.ResponseDecompose);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 12), MsgUserInfo.ResponseWear);
			
			// The fashion handlers take 19 and the even numbers 22 to 28, and the two ticket
			// handlers below take 29 and 31.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 19), MsgUserInfo.FindPackageFashionResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 22), MsgUserInfo.WearFashionResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 24), MsgUserInfo.UnWearFashionResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 26), MsgUserInfo.FashExtendTimeResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (9, 28), MsgUserInfo.BuyFashionResponse);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(9, 29), MsgUserInfo.TreasureTicketResponse);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(9, 31), MsgUserInfo.ResponseFindTicket);


			// Skill messages use the odd numbers 1 to 13 under first number 11, all in MsgSkill.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (11, 1), MsgSkill.ResponseSkillList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (11, 3), MsgSkill.ResponseUpgradeLevel);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (11, 5), MsgSkill.ResponseActivateRune);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (11, 7), MsgSkill.ResponseSwitchSkill);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(11, 9), MsgSkill.ResponseSwitchRune);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(11, 11), MsgSkill.ResponseBattleSkillList);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(11, 13), MsgSkill.ResponseConfirmSkill);
		
			// Chat uses 13 with lock, message and system notice at 9, 11 and 8.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (13, 9), MsgChat.ResponseLock);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (13, 11), MsgChat.ResponseMessage);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (13, 8), MsgChat.ResponseSystemNotice);
			
			// Friend messages use 14 with even second numbers from 2 to 26, except 6 and 14, which
			// have no registration; every one goes to MsgFriends.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 2), MsgFriends.ResponseFriendsList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 4), MsgFriends.ResponseAddFriend);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 8), MsgFriends.ResponseDeleteFriend);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 10), MsgFriends.ResponseRefuseFriend);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(14, 12), MsgFriends.ResponseSearchFriend);
            mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 16), MsgFriends.ResponseFindKaKao);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 18), MsgFriends.ResponseKaKaoInvitation);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 20), MsgFriends.ResponseKaKaoInvitationGiftGet);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 22), MsgFriends.ResponseKaKaoInvitationToRole);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 24), MsgFriends.ResponseKaKaoGiveGift);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (14, 26), MsgFriends.ResponseKaKaoGetGift);
			
			// MsgEquipment receives messages under two first numbers: 12 for finding, powering,
			// one-key powering, promoting, the power reward, refining and gilding, and 28 for
			// synthesis and the stone messages below.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 1), MsgEquipment.ResponseFindRoleEquip);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 6), MsgEquipment.ResponsePowerEquip);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 15), MsgEquipment.ResponseOneKeyPowerEquip);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 8), MsgEquipment.ResponsePromoteEquip);
            mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 17), MsgEquipment.ResponseReceivePowerReward);
			
			// The synthesis and stone calls use the odd numbers 1 to 7 under first number 28.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (28, 1), MsgEquipment.ResponseSynthesis);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (28, 3), MsgEquipment.ResponseSetStone);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (28, 5), MsgEquipment.ResponseRemoveStone);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (28, 7), MsgEquipment.ResponseSynthesisStone);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 21), MsgEquipment.ResponseRefine);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 19), MsgEquipment.ResponseRefineSummary);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 19), MsgEquipment.ResponseRefineSummary);
			
			// Gild and its summary are 26 and 24, following the same two-number pattern as refine
			// at 21 with its summary at 19.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 26), MsgEquipment.ResponseGild);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 24), MsgEquipment.ResponseGildSummary);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (12, 28), MsgEquipment.ResponseJinjie);



			
			// Task
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 3), MsgTask.ResponseFindRoleTask);
			// Task messages use 15: find, accept, cancel and submit take 3, 7, 9 and 11.
			// ResponseActiveTaskAtuo, ResponseAcceptTaskAtuo and ResponseUpdateTaskAtuo take 12,
			// 13 and 14, and the daily refresh is 5.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 7), MsgTask.ResponseAcceptTask);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 9), MsgTask.ResponseCancelTask);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 11), MsgTask.ResponseSubmitTask);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 12), MsgTask.ResponseActiveTaskAtuo);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 13), MsgTask.ResponseAcceptTaskAtuo);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 14), MsgTask.ResponseUpdateTaskAtuo);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 5), MsgTask.ResponseFreshTaskDaily);
			
			// ResponseExpCancel and ResponseExpList take 18 and 16; the NPC dialogue handler below
			// uses a separate first number, 17, and is still in MsgTask.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 18), MsgTask.ResponseExpCancel);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (15, 16), MsgTask.ResponseExpList);
			

			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (17, 1), MsgTask.ResponseDialogueNPC);
			
			// 福地练功
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 37), MsgSamsara.ResponseGetSamsara);
			// MsgSamsara shares first number 4 with MsgPVE. Auto fight, fight, monster refresh,
			// clear reward, finish, leave room and reset take 39 to 48, next wave is 94 and
			// ranking is 142. The get message is 37, just above, and role leave is 140, further
			// below.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 39), MsgSamsara.ResponseAutoFight);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 41), MsgSamsara.ResponseFight);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 42), MsgSamsara.ResponseMonsterRefresh);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 43), MsgSamsara.ResponseClearReward);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 44), MsgSamsara.ResponseFinish);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 46), MsgSamsara.ResponseLeaveRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 48), MsgSamsara.ResponseSamsaraReset);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 94), MsgSamsara.ResponseNextWave);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 142), MsgSamsara.ResponseGetSamsaraRank);



            
			// 幼麟绿洲
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 140), MsgSamsara.ResponseSamsaraRoleLeave);
			
			// 试炼之塔
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 50), MsgCrysis.ResponseRoomList);
			// MsgCrysis also uses first number 4, with second numbers from 50 to 71. Clear reward
			// at 63 is registered last, after start at 62, so this block is not in numeric order.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 52), MsgCrysis.ResponseCreateRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 54), MsgCrysis.ResponseJoinRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 55), MsgCrysis.ResponseMemberJoin);		
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 57), MsgCrysis.ResponseLeaveRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 58), MsgCrysis.MasterChange);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 60), MsgCrysis.ResponsePrepare);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 62), MsgCrysis.ResponseStart);			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 64), MsgCrysis.ResponseStartWaiting);			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 66), MsgCrysis.ResponseQuickJoin);			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 70), MsgCrysis.ResponseSearchRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 71), MsgCrysis.ResponseMonsterRefresh);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 63), MsgCrysis.ResponseClearReward);	
			
			// 公告
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(21,1),MsgAnnouncement.ResponseGetAnnouncement);
			
			// 宠物
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 6), MsgPet.ResponseFindPetInfo);
			// Pet messages use 16 and go to MsgPet; MsgDig later takes 39, 41 and 43 of the same
			// group. Culture has two handlers, ResponsePetCulture at 12 and ResponseCulture at 18,
			// with find culture at 16.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 12), MsgPet.ResponsePetCulture);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 8), MsgPet.ResponseSkillStudy);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 10), MsgPet.ResponseSkillUp);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 14), MsgPet.ResponsePromote);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 18), MsgPet.ResponseCulture);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 16), MsgPet.ResponseFindCulture);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 23), MsgPet.ResponseBuy);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 25), MsgPet.ResponseAttackTarget);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 27), MsgPet.ResponsePetTransfer);
			
			// Evolution, fight and set defend take 29, 31 and 33. Defend page and defend upgrade
			// follow at 35 and 37, then set follow, equip wear, unwear and synthesis at 45 to 51.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 29), MsgPet.ResponseEvolution);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 31), MsgPet.ResponseFight);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 33), MsgPet.ResponseSetDefend);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 35), MsgPet.ResponseActiveDefendPage);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 37), MsgPet.ResponseDefendUpgrade);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 45), MsgPet.ResponseSetFollow);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 47), MsgPet.ResponseWearEquip);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 49), MsgPet.ResponseUnWearEquip);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 51), MsgPet.ResponseSynthetizeEquip);

			// New pet sync (52) and degrade (54) sit between the pet equipment range and the
			// spirit range.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 52), MsgPet.ResponseSyncNewPet);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (16, 54), MsgPet.ResponsePetDegrade);

            // The spirit and sprite handlers use even numbers 56 to 68; follow at 62 is registered
            // after devour at 64.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 56), MsgPet.ResponseActiveSpirit);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 58), MsgPet.ResponseRecoverySpirit);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 60), MsgPet.ResponseSpritePage);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 64), MsgPet.ResponseSpriteDevour);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 62), MsgPet.ResponseSpriteFollow);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice (16, 66), MsgPet.ResponseSpriteReward);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice (16, 68), MsgPet.ResponseSpriteSelectSkill);
            


			// 药品
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (20, 1), MsgMedicine.ResponseUseMedicine);
			// Medicine messages use 20, with use, auto diamond and cooldown reset at 1, 3 and 5.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (20, 3), MsgMedicine.ResponseAutoDiamond);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (20, 5), MsgMedicine.ResponseResetCooldown);
			
			// 新手引导
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (18, 1), MsgGuide.ResponseFindGuide);
			// Guide lookup and completion use first number 18; the feedback message registered
			// next reuses first number 0 and goes to MsgProfile.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (18, 3), MsgGuide.ResponseCompleteGuide);
			
			// 意见反馈
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (0, 5), MsgProfile.ResponseFeedback);
			
			// 重出江湖
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 1), MsgWanted.ResponseWantedListInfo);
			// Under 23, list, refresh, challenge purchase and challenge take 1, 3, 5 and 7. Leave
			// at 10 is registered before finish at 8, and ranking reward and cooldown reset take
			// 12 and 14.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 3), MsgWanted.ResponseRefresh);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 7), MsgWanted.ResponseChallenge);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 5), MsgWanted.ResponsePurchaseChallenge);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 10), MsgWanted.ResponseLeave);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 8), MsgWanted.ResponseFinish);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 12), MsgWanted.ResponseHistoryRankingReward);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (23, 14), MsgWanted.ResponseResetCooldown);
			
			
			// Card messages use 24 and all go to MsgCard, with second numbers from 3 to 15;
			// banquets at 7 is registered first although 3 is the lowest.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 7), MsgCard.BanquetsResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 3), MsgCard.FindCardTempResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 5), MsgCard.ExtractCardResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 15), MsgCard.UseCardResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 11), MsgCard.LevelUpResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 9), MsgCard.FindCardInfoReponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (24, 13), MsgCard.PowerUpResponse);
			
			
			// 礼包
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 2), MsgGift.ResponseFindInfo);
			// First number 25 is shared by MsgGift, MsgActivities and MsgRechargeActivity in
			// blocks spread over the rest of this method, with second numbers from 2 to 61. A new
			// group 25 number has to be checked against all of them.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 4), MsgGift.ResponseReceive);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 6), MsgGift.ResponseTargetList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 8), MsgGift.ResponseTargetCollect);
			
			// 活动
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 16), MsgActivities.ResponseDailyStamina);
			// Daily stamina and code activation are 16 and 14; the integral message at 42 goes to
			// MsgGift rather than MsgActivities.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 14), MsgActivities.ResponseActiveCode);
            mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 42), MsgGift.ResponseActivityIntegral);
        
			// 邮箱
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 8), MsgMail.DelMailResponse);
			// Mail messages use 26 and all go to MsgMail; the deletion calls at 8 and 10 are
			// registered before find at 2, and the new mail notice is 13.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 10), MsgMail.DelOpenMailResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 12), MsgMail.FindCloseMailResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 2), MsgMail.FindMailResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 4), MsgMail.ReadMailResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 6), MsgMail.ReceiveAttachmentResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (26, 13), MsgMail.HasNewMailResponse);
			
			// VIP
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (10, 10), MsgProfile.FindVipResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 10), MsgGift.FindGiftVipResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 12), MsgGift.ReceiveVipGiftResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (10, 15), MsgProfile.RoleVipLevelUpResponse);
			
			// 排行榜
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(19, 3), MsgRank.ResponseFindRankingByType);
			// Ranking messages use 19, with 3, 5 and 7 in MsgRank.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(19, 5), MsgRank.ResponseFindRole);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(19, 7), MsgRank.ResponseRankingModel);
			
			// 商店
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (27, 3), MsgShop.ResponseBuy);
			// Shop messages use 27 in MsgShop: buy at 3, find by type at 1, shop label at 5, and
			// the store notice, list and buy handlers at 6, 8 and 10.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (27, 1), MsgShop.ResponseFindByType);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (27, 5), MsgShop.ResponseFindShopLab);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(27, 6), MsgShop.ResponseKakaoStoreNotice);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (27, 8), MsgShop.ResponseKakaoStoreList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (27, 10), MsgShop.ResponseKakaoStoreBuy);
			
			// 支付
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 1), MsgPayment.ResponseFirstRechargeList);
			// Payment messages use 29 in MsgPayment with second numbers 1, 3, 5, 7, 8 and 9; the
			// handler for 7 is registered last.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 3), MsgPayment.ResponseCreateOrder);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 5), MsgPayment.GetFirstRechargeRewardResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 8), MsgPayment.PaymentResultResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 9), MsgPayment.ResponsePrivilegeCardBuy);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (29, 7), MsgPayment.ApplePayResponse);
			
			// 礼包
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 39), MsgGift.ResponsePrivilegeCardRecive);
			// Privilege card receipt is MsgGift at 39, while the sign-in lookup and sign-in at 18
			// and 20 go to MsgActivities.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 18), MsgActivities.ResponseFindSign);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 20), MsgActivities.ResponseSign);
			
			
			// 神兵
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (30, 1), MsgWeapon.ShowResponse);
			// MsgWeapon uses 30, with show, daily reward and ImmitSoulResponse at 1, 3 and 5.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (30, 3), MsgWeapon.ReceiveDailyRewardResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (30, 5), MsgWeapon.ImmitSoulResponse);
			
			// 星宿
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 4), MsgConstellation.ResponseFindWords);
			// MsgConstellation uses 22: words lookup at 4, soul growth at 6, soul property at 8,
			// diligence at 13 before find diligence at 11, then activation at 15 and star receipt
			// at 17.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 6), MsgConstellation.ResponseGrowthSoul);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 8), MsgConstellation.ResponseAddSoulProperty);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 13), MsgConstellation.ResponseDiligence);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 11), MsgConstellation.ResponseFindDiligence);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (22, 15), MsgConstellation.ResponseActiveWords);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(22, 17), MsgConstellation.ResponseReceiveStars);
			
			// 猫猫
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 22), MsgGift.ResponseCatShow);
			// Cat show and purchase are MsgGift handlers at 22 and 24 of group 25.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 24), MsgGift.ResponseCatPurchase);


            //充值活动
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 27), MsgRechargeActivity.ResponseActivityShow);
            // MsgRechargeActivity uses 27, 29, 31 and 50 of group 25; the role level ranking at 50
            // is far from the other three.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 29), MsgRechargeActivity.ResponseActivityBannerClick);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 31), MsgRechargeActivity.ResponseActivityButtonClick);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 50), MsgRechargeActivity.ResponseRankingRoleLevel);

            // Group 32 starts here with MsgActivities at 1; MsgBoss and MsgTeam take most of its
            // other numbers further down.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 1), MsgActivities.ResponseBattleActivities);

            // The lucky lookup and the two receipt handlers use 33, 35 and 48 under 25, all in
            // MsgGift.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 33), MsgGift.ResponseFindLucky);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 35), MsgGift.ResponseReceiveLucky);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 48), MsgGift.ResponseReceiveNormalLucky);
            //称号
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(31, 1), MsgRoleTitle.ResponseList);
            // Role titles use 31: list at 1, enable at 3, disable at 5 and sync at 6.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(31, 3), MsgRoleTitle.ResponseEnable);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(31, 5), MsgRoleTitle.ResponseDisable);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(31, 6), MsgRoleTitle.ResponseSync);

            //月卡界面展示
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 37), MsgGift.ResponsePrivilegeCardShow);

			// World boss messages use 32 in MsgBoss with second numbers between 3 and 39,
			// registered in several runs that are not in numeric order.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 3), MsgBoss.ResponseWorldBossMapEnter);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 4), MsgBoss.ResponseWorldBossStart);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 6), MsgBoss.ResponseWorldBossRevive);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 8), MsgBoss.ResponseWorldBossSync);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 9), MsgBoss.ResponseWorldBossDamageSync);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 10), MsgBoss.ResponseWorldBossMemberSync);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 12), MsgBoss.ResponseWorldBossCourageUpResponse);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 13), MsgBoss.ResponseWorldBossFinish);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 7), MsgBoss.ResponseWorldBossRefresh);

            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 15), MsgBoss.ResponseWorldBossExit);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 16), MsgBoss.ResponseWorldBossClearing);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 20), MsgBoss.ResponseWorldBossPage);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 21), MsgBoss.ResponseWorldBossGift);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 18), MsgBoss.ResponseWorldBossEndRanking);

            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 38), MsgBoss.ResponseWorldBossStamina);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 39), MsgBoss.ResponseWorldBossReplace);

            // MsgDig uses first number 16, shared with MsgPet, at 39, 41 and 43, with receive at
            // 43 registered before set at 41.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 39), MsgDig.ResponseFindDig);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 43), MsgDig.ResponseReceiveDig);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(16, 41), MsgDig.ResponseSetDig);

			// MsgPass uses 33: find, reset and attack at 2, 4 and 6, the shop messages at 9, 11
			// and 13, receive at 15, leave at 19, and finish gate attack at 17 registered after
			// leave.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 2), MsgPass.ResponseFindCrossGate);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 4), MsgPass.ResponseResetGate);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 6), MsgPass.ResponseCrossAttack);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 9), MsgPass.ResponseFindShop);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 11), MsgPass.ResponseResetShop);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 13), MsgPass.ResponseBuyShop);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 15), MsgPass.ResponseReceiveGate);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 19), MsgPass.ResponseLeave);

            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(33, 17), MsgPass.ResponseFinishGateAttack);

            //邀请好友
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 96), MsgInviteFriend.ResponseInviteCreate);
            // MsgInviteFriend uses group 4 numbers from 96 to 107, between the MsgSamsara next
            // wave at 94 and the MsgTask resource entry at 109.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 98), MsgInviteFriend.ResponseInviteFriend);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 99), MsgInviteFriend.ResponseInviteNotice);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 102), MsgInviteFriend.ResponseInviteAccept);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 103), MsgInviteFriend.ResponseInviteJoinNotice);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 105), MsgInviteFriend.ResponseInviteStart);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(4, 107), MsgInviteFriend.ResponseInviteLeave);


            //师徒
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 1), MsgGuild.CreateGroupResponse);
			// Group messages under first number 34 are split across two classes: MsgGuild answers
			// creation, application and the two searches, and MsgMyGuild answers the rest,
			// including the contribution, building, shop and dissolution messages registered
			// further down.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 5), MsgGuild.ApplyGroupResponse);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 16), MsgGuild.FindGroupAllResponse);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 18), MsgGuild.FindGroupByNameResponse);
			
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 7), MsgMyGuild.ResponseAcceptApply);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 3), MsgMyGuild.ResponseEditGroup);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 20), MsgMyGuild.ResponseEnterGroup);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 26), MsgMyGuild.ResponseExitGroup);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 28), MsgMyGuild.ResponseFindApply);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 22), MsgMyGuild.ResponseFindGroupSkill);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 24), MsgMyGuild.ResponseFindMember);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 13), MsgMyGuild.ResponseKickMember);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 11), MsgMyGuild.ResponseOpratePosition);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 9), MsgMyGuild.ResponseRefuseApply);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 29), MsgMyGuild.ResponseGroupApply);
            
			//师徒战斗相关
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 1), MsgGuildBattle.ResponseChallengeJoin);
			// MsgGuildBattle uses 35; MsgMyGuild later takes 13, 15 and 17 of the same group,
			// which fall between this block's 11 and 19.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 3), MsgGuildBattle.ResponseChallenge);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 6), MsgGuildBattle.ResponseLeave);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 9), MsgGuildBattle.ResponseFinish);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 11), MsgGuildBattle.ResponseViewBattleRecord);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 8), MsgGuildBattle.ResponseRewardBye);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 19), MsgGuildBattle.ResponseBattleEnter);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 22), MsgGuildBattle.ResponseBattleLeave);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 24), MsgGuildBattle.ResponseBattlePrepareSummary);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 26), MsgGuildBattle.ResponseBattleFightSummary);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 28), MsgGuildBattle.ResponseBattleAccept);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 20), MsgGuildBattle.ResponseBattleNoticeEnterFight);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 31), MsgGuildBattle.ResponseBattleSummon);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 32), MsgGuildBattle.ResponseBattleFinish);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 30), MsgGuildBattle.ResponseBattleReport);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 33), MsgGuildBattle.ResponseBattleSync);
            


            // These MsgMyGuild calls continue group 34 at 31 to 45, after the member and
            // application handlers that use 3 to 29 above.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 35), MsgMyGuild.ResponseContribute);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 41), MsgMyGuild.ResponseFindGroupByMoney);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 33), MsgMyGuild.ResponseFindBuilds);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 31), MsgMyGuild.ResponseBuildUpgrade);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 43), MsgMyGuild.ResponseGroupSkillUpgrade);

            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 37), MsgMyGuild.ResponseFindGroupShop);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 39), MsgMyGuild.ResponseShopBuy);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(34, 45), MsgMyGuild.ResponseCancelDissolute);

            // Group list, battle apply and battle ranking are MsgMyGuild handlers under first
            // number 35, not MsgGuildBattle.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 13), MsgMyGuild.ResponseList);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 15), MsgMyGuild.ResponseBattleApply);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(35, 17), MsgMyGuild.ResponseBattleRanking);



            // Wing upgrade is the only registration in this method with first number 36.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(36, 3), MsgWing.ResponseWingUpgrade);


			//arena
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 43), MsgTournament.ResponseContestShow);
			// MsgTournament uses the PVP first number 8, between the league numbers 39 and 41 and
			// the chaos range starting at 57.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 45), MsgTournament.ResponseContestRanking);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 47), MsgTournament.ResponseContestMatch);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 51), MsgTournament.ResponseContestLeave);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 52), MsgTournament.ResponseContestFinish);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 54), MsgTournament.ResponseContestReward);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (8, 55), MsgTournament.ResponseContestStart);

			//exceedlimit
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(37, 4), MsgExceedLimit.ResponseEnterLimit);

			// MsgExceedLimit uses 37: enter at 4, map enter at 6, refresh at 8, exit at 10 and
			// finish at 12.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(37, 6), MsgExceedLimit.ResponseExceedLimitMapEnter);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(37, 10), MsgExceedLimit.ResponseExceedLimitExit);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(37, 8), MsgExceedLimit.ResponseExceedLimitRefresh);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(37, 12), MsgExceedLimit.ResponseExceedLimitFinish);
            

			//homeland
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 1), MsgHomeland.ResponseHomePage);
			// Group 38 is shared by MsgHomeland and MsgGodTree; the tree messages sit at 8 to 12,
			// between the friend list at 6 and the homeland message handlers from 14.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 6), MsgHomeland.ResponseFriendList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 3), MsgHomeland.ResponseOperate);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 4), MsgHomeland.ResponseHomeLevelUpdate);


			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 8), MsgGodTree.ResponseTreePage);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 10), MsgGodTree.ResponseBless);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 12), MsgGodTree.ResponseAcquire);

			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 16), MsgHomeland.ResponseHomeMessage);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 14), MsgHomeland.ResponseHomeRecordLog);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice(38, 20), MsgHomeland.ResponseSendHomeMessage);
            mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (38, 18), MsgHomeland.ResponseDeleteHomeMessage);

            // The occupation, fight, molest and chest messages take 22 to 32 of group 38; chest
            // receive at 28 is registered last.
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(38, 22), MsgHomeland.ResponseHomelandOccupationEnter);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(38, 24), MsgHomeland.ResponseHomelandFightStart);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(38, 30), MsgHomeland.ResponseHomelandMolestEnter);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(38, 32), MsgHomeland.ResponseHomelandMolest);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(38, 28), MsgHomeland.ResponseHomelandChestReceive);
            


			//raffle
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (39, 3), MsgRaffle.ResponseRaffleEnter);
			// MsgRaffle uses 39, with enter, card open and card reset at 3, 5 and 7.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (39, 5), MsgRaffle.ResponseRaffleCardOpen);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (39, 7), MsgRaffle.ResponseRaffleCardReset);
			
			//gift
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 46), MsgGift.ResponseGoldDraw);
			// Gold draw at 46 is registered before its show message at 44; the extra data list is
			// 52, all under 25 in MsgGift.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 44), MsgGift.ResponseGoldDrawShow);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (25, 52), MsgGift.ResponseExtraDataList);
			
			
			//跨服副本
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 113), MsgCounterpart.ResponseTitlePage);			
			// MsgCounterpart draws its ids from three first numbers. Most are under 4, with second
			// numbers from 8 to 139; one request uses 1 and 33, and the config get and set use 10
			// with 24 and 26.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 115), MsgCounterpart.ResponseRoomList);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 89), MsgCounterpart.ResponseStartSingleMatch);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 8), MsgCounterpart.ResponseCreateRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 122), MsgCounterpart.ResponseJoinRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (1, 33), MsgCounterpart.ResponseRequestArround);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 111), MsgCounterpart.ResponseInviteJoinRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 120), MsgCounterpart.ResponseLeaveRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 124), MsgCounterpart.ResponseStartTeamMatch);
			
			// The first reward and the two through reward messages take 126, 130 and 128.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 126), MsgCounterpart.ResponseRequestFirstReward);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 130), MsgCounterpart.ResponseRequestGetThroughReward);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 128), MsgCounterpart.ResponseRequestThroughReward);

			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 115), MsgCounterpart.ResponseRoomList);
			
			// Start and finish use 18 and 20 of group 4, between MsgPVE's prepare at 16 and change
			// target at 21.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 18), MsgCounterpart.ResponseStart);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 20), MsgCounterpart.ResponseFinish);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (10, 24), MsgCounterpart.ResponseGetConfig);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (10, 26), MsgCounterpart.ResponseSetConfig);
			
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 136), MsgCounterpart.ResponseGetCurrentRoomList);

			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 137), MsgCounterpart.ResponseRefreshDoor);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (4, 139), MsgCounterpart.ResponsesetRoomShow);
			
			//密码设置
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (5, 7), MsgAccount.ResponsePassWordInfo);
			// Password info and password change use 7 and 5 under first number 5, the same group
			// as login, and birthday setting takes 9.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (5, 5), MsgAccount.ResponseModifyPassWord);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (5, 9), MsgAccount.ResponseAccountBirthdaySet);
			
			// 察神之眼
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 34), MsgTeam.ResponseTeamRoomList);
			// MsgTeam shares group 32 with MsgBoss, using second numbers from 24 to 57; the room
			// list at 34 is registered first.
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 24), MsgTeam.CreateRoomResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 26), MsgTeam.ResponseInviteRole);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 29), MsgTeam.JoinRoomResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 26), MsgTeam.ResponseInviteRole);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 27), MsgTeam.ResponseRoleBeInvited);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 32), MsgTeam.ResponseKickRole);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 36), MsgTeam.ResponseExistRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 30), MsgTeam.BattleRoomResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 45), MsgTeam.BattleRoomPrepareResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 41), MsgTeam.ResponseMatchRoom);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 47), MsgTeam.ResponseBattleRoomStart);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 43), MsgTeam.ResponseMoveRoomMaster);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 30), MsgTeam.BattleRoomResponse);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 38), MsgTeam.ResponseBuyStrength);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 51), MsgTeam.ResponseBattleResource);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 49), MsgTeam.ResponseStart);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 53), MsgTeam.ResponseBattleReward);
			mgr.RegisterMsgHandleCallback (SysUtil.MsgIdSplice (32, 55), MsgTeam.ResponseCheckRoomList);
            mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(32, 57), MsgTeam.ResponseSendHelp);

			// 充值回馈
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 54), MsgGift.ResponseFindExchangeActivity);
			// Exchange activity lookup and exchange are 54 and 56. The activity open and seven
			// target messages below take 57, 59 and 61, the highest group 25 numbers in this
			// method.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 56), MsgGift.ResponseExchangeActivity);
			
			
			// 活动是否开启
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 57), MsgGift.ResponseActivityOpen);
			// 七日目标
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 59), MsgGift.ResponseSevenTargetDay);
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(25, 61), MsgGift.ResponseSevenTargetReward);
        }

		// @summary This is the start process where we register BuildRequestHandlers   
		public static void BuildErrorMsgHandlers(NetMsgMgr mgr)
		{
			// Only id (0, 1) is routed here. ErrorMsgHandlers is overloaded, so C# picks the
			// overload whose signature fits the callback type, and changing either overload's
			// parameters can change which one is registered.
			mgr.RegisterMsgHandleCallback(SysUtil.MsgIdSplice(0, 1), ErrorMsgHandlers);
		}

        /// <summary>
        /// Handles a server error message. The body is read as a protobuf shared.LogicError, its id
        /// is logged, and the switch picks a reaction for each lib.LogicError value. Each case ends
        /// in break, so ConnectingFrame.EndConnect runs after every branch, including the silent
        /// ones.
        /// </summary>
        public static void ErrorMsgHandlers(NetMsg msg)
		{
			// Only the id field of the deserialized error is used below; msg.Value carries the
			// serialized body.
			shared.LogicError logic_error = SysUtil.DeserializeProtobuf<shared.LogicError>(  msg.Value );
			
			// Concatenates the numeric id and its lib.LogicError name; casting an int that matches
			// no enum member still succeeds and prints the number instead of a name.
			Debuger.Log("Response Error : "+logic_error.id + " , " + (lib.LogicError)logic_error.id);
			switch( logic_error.id )
			{
			// Some ids only break: these two, the task selection case and the city object cases
			// below show nothing to the player and go straight on to EndConnect.
			case (int)lib.LogicError.GAME_GROUND_TARGET_DEAD_FAIL:
				break;
			case (int)lib.LogicError.GAME_GROUND_TARGET_BORN_FAIL:
				
				break;
				
			// Several ids show a short tip through ObtainTipsFrame.AddStringTip, with the text
			// looked up by id in multiLangMgr; the number passed is a text id, not the error id.
			case (int)lib.LogicError.ROLE_LEVEL_NOT_ENOUGH:

				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700327));
				break;
				
			// EndLoading runs before the dialog opens, and Error_Account_Login_Not_Exists is
			// passed as the dialog callback; that callback calls CommonTools.BackToGameLogin. The
			// dialog's second text is empty.
			case (int)lib.LogicError.Account_Login_Not_Exists:
				App.game.sceneMgr.EndLoading();
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("Account_Login_Not_Exists"),string.Empty,Error_Account_Login_Not_Exists,false);
				break;
				
				
			// The four molest errors each show a tip with their own text id; none of them passes a
			// callback or changes scene.
			case (int)lib.LogicError.MOLEST_TARGET_NOT_ONLINE:
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700315));
				break;
				
			case (int)lib.LogicError.MOLEST_MIND_NOT_ENOUGH:
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700317));
				break;
				
			case (int)lib.LogicError.MOLEST_CHEST_NOT_ENOUGH:
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700316));
				break;
				
			case (int)lib.LogicError.MOLEST_SELF_CHEST_NOT_FULL:
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700318));
				break;
				
			case (int)lib.LogicError.TASK_SELECT_INFORMATION_ERROR:
				break;
                // 编队不能为空
            case (int)lib.LogicError.CITY_TEAM_CANT_NULL:
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(240002));
				break;
            // 没有召唤次数了
            case (int)lib.LogicError.GAME_SCENE_NOT_SUMMON_TIMES:
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700291));
				break;

			// The three city object ids share one group of case labels that only breaks.
			case (int)lib.LogicError.CITY_OBJ_YIN_NOT_ENOUGH:
            case (int)lib.LogicError.CITY_OBJ_TREASURE_ERROR:
            case (int)lib.LogicError.CITY_OBJ_YANG_NOT_ENOUGH:
				
				break;
			// Four ids share one tip, and here the text is looked up by the key hint_noenough_coin
			// instead of by a number.
			case (int)lib.LogicError.Pve_SamsaraReset_Not_Enough_Diamond:
			case (int)lib.LogicError.CHAT_COIN_NOT_ENOUGH:
			case (int)lib.LogicError.SHOP_COIN_NOT_ENOUGH:
			case (int)lib.LogicError.Shop_Buy_Type_Money_Not_Enough:

				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("hint_noenough_coin"));
				break;
            // Instead of a tip, this error sends a stamina purchase lookup through
            // MsgProfile.SendFindStaminaBuy with true; anything shown next depends on the handler
            // for that request's response.
            case (int)lib.LogicError.SHOP_OBJECT_COUNT_NOT_ENOUGH:
                MsgProfile.SendFindStaminaBuy(true);
                break;
			// Uses the same return-to-login callback as the missing account case, but with text
			// 700009 and without calling EndLoading first.
			case (int)lib.LogicError.Account_Login_Http_Error:
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700009),string.Empty,Error_Account_Login_Not_Exists,false);
				break;
			case (int)lib.LogicError.CITY_GROUP_NEXT_DAY:
			{
				// Calls CommonTools.ReturnToVillage with 0 and shows nothing itself.
				CommonTools.ReturnToVillage(0);
				break;
			}
			case (int)lib.LogicError.Chat_SendPrivateMessage_Target_Role_Not_Online:
			{
				// Hands the case to ChatFrame.PrivateChatTargetNotOnline instead of showing a
				// generic tip.
				ChatFrame.PrivateChatTargetNotOnline();
				break;
			}

			// Matches the missing account branch step for step except for its text and the last
			// ShowMessage argument, which is true here and false there.
			case (int)lib.LogicError.ACCOUT_USER_FREEZE:
				App.game.sceneMgr.EndLoading();
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700536),string.Empty,Error_Account_Login_Not_Exists,true);
				break;

			// The dialog callback Cross_BuyShop_Not_Find_Cross_Shop_Data requests the shop data
			// again, but only while the pass shop frame exists.
			case (int)lib.LogicError.Cross_BuyShop_Not_Find_Cross_Shop_Data:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(72039),string.Empty,Cross_BuyShop_Not_Find_Cross_Shop_Data,false);
				break;
			// Returns to login at once without any dialog, unlike the other login-related
			// branches.
			case (int)lib.LogicError.COMMON_ACCOUNT_BLOCKED:
				CommonTools.BackToGameLogin();
				break;
			default:
				
				// Any id without its own case is looked up in s_errorcode_info. An id that is not
				// in that table gives null and no message is shown, though EndConnect still runs.
				s_errorcode_info.s_errorcode_info_data infoData = s_errorcode_info.GetDataById(logic_error.id);
				
				if(infoData!=null)
				{
                    // With PlatformDefine.isshowerrorid set, the id is prefixed: id 1234 with
                    // table text Not enough gives the tip 1234:Not enough. Otherwise only the
                    // table text is shown.
                    if (PlatformDefine.isshowerrorid)
                    {
                        ObtainTipsFrame.AddStringTip(logic_error.id.ToString() + ":" + infoData.error);
                    }
                    else
                    {
                        ObtainTipsFrame.AddStringTip(infoData.error);
                    }
				}
				
				break;
			}

			// Reached after every branch above, because each one ends in break; if deserialization
			// or a branch throws, this call is skipped.
			ConnectingFrame.EndConnect ();
		}
		
		
		private static void DiamondCallBack(int id)
		{
			if(id == 1)
			{
				if(App.game.sceneMgr.State is SamsaraSceneState)
				{
					MsgSamsara.SendLeaveRoom(true);
				}
				else if(App.game.sceneMgr.State is PveSceneState)
				{
					MsgPVE.SendLeaveRoom(false);
				}
			}
			else if(id == 2)
			{
			}
		}
		
		//HTTP Error Code
		public static void ErrorHttpMsgHandlers(int errorCode)
		{
			// Unlike the protobuf error handler, this one ends the connecting state before
			// choosing a dialog. Every code, known or not, leads to exactly one ShowMessage call
			// with a null callback.
			Debuger.Log("Response http Error : "+errorCode);
			
			ConnectingFrame.EndConnect ();
			
			switch( errorCode )
			{
			// Codes 1, 2, 3 and 5 share text 700336, and code 4 has its own text, 700337.
			case 1://网络繁忙，请稍后再试！
			case 2:
			case 3:
			case 5:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700336),string.Empty,null,false);
				break;
			case 4://网络异常，请检查您的网络连接！
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700337),string.Empty,null,false);
				break;

			// Codes 100, 200 and 400 each map to their own text id; any other code, including 0
			// and negative values, falls through to the default text 700537.
			case 100:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(10000008),string.Empty,null,false);
				break;
			case 200:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(10000009),string.Empty,null,false);
				break;
			case 400:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(10000010),string.Empty,null,false);
				break;
			default:
				CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700537),string.Empty,null,false);
				break;
			}
		}
		
		
		/// <summary>
		/// Ends the connecting state, then shows the given string as the dialog text unchanged,
		/// with no multiLangMgr lookup and no callback.
		/// </summary>
		public static void ErrorMsgHandlers(string msg)
		{
			ConnectingFrame.EndConnect ();
			
			CommonDialogFrame.ShowMessage(msg,string.Empty,null,false);
		}


		
		/// <summary>
		/// Dialog callback shared by the missing account, login HTTP error and frozen account
		/// branches; it returns to the game login.
		/// </summary>
		static void Error_Account_Login_Not_Exists()
		{
			CommonTools.BackToGameLogin();
		}

		/// <summary>
		/// Dialog callback for the missing cross shop data error: when PassShopFrame.Instance is
		/// null nothing is requested, so the refresh happens only while that frame exists.
		/// </summary>
		static void Cross_BuyShop_Not_Find_Cross_Shop_Data()
		{
			//刷新页面
			if(PassShopFrame.Instance!=null)
			{
				// Requests the shop contents again, passing false as the only argument.
				MsgPass.SendFindShop(false);
			}
		}
		
		#endregion  // CODE
	} // class NetMsgHandlerFact   
} //namespace Seed
