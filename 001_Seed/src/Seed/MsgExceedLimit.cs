/*
 * Sends requests for the challenge-limit boss mode and handles the replies for entering its
 * screen, entering and leaving its scene, monster spawns and the finish result. ResponseEnterLimit
 * copies rank, damage and pet lists into ExceedLimitMgr and opens the ExceedLimit window. The
 * attack request leads to ResponseExceedLimitMapEnter, which builds and enters an
 * ExceedLimitSceneState. The refresh and finish replies then act on that scene and its UI. The
 * refresh handler casts the current scene state to ExceedLimitSceneState, so it expects to arrive
 * after that scene was entered.
 */
using System.Collections.Generic;
using UnityEngine;
using challengelimit;

namespace Seed
{
	class MsgExceedLimit
	{
		public MsgExceedLimit ()
		{
		}

		public static void SendEnterLimit(int limitNum, int hurtNum)
		{
			ConnectingFrame.StartConnect(string.Empty);
			EnterLimit send = new EnterLimit();
			send.limit_number = limitNum;
			send.hurt_number = hurtNum;
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.CHALLENGE_LIMIT, (int)ChallengeLimitMsgIdEnum.ENTER_LIMIT), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendEnterLimit");
		}

		public static void ResponseEnterLimit(NetMsg msg)
		{
			EnterLimitResponse response = SysUtil.DeserializeProtobuf<EnterLimitResponse>(msg.Value);
			// Entries are appended to the ExceedLimitMgr lists, which are not cleared here, so
			// existing entries stay.
			int ct = response.infos.Count;
			for (int i = 0; i < ct; i++)
			{
				ExceedLimitRankInfo info = new ExceedLimitRankInfo();
				info.rank = response.infos[i].rank;
				info.role_id = response.infos[i].role_id;
				info.role_name = response.infos[i].role_name;
				info.hurt = response.infos[i].hurt;
				ExceedLimitMgr.Instance.rankInfoL.Add(info);
			}
			ct = response.hurts.Count;
			for (int i = 0; i < ct; i++)
			{
				ExceedLimitHurtInfo info = new ExceedLimitHurtInfo();
				info.role_id = response.hurts[i].role_id;
				info.role_name = response.hurts[i].role_name;
				info.hurt = response.hurts[i].hurt;
				ExceedLimitMgr.Instance.hurtInfoL.Add(info);
			}
			ct = response.pets.Count;
			List<s_pet_evolution_info.s_pet_evolution_info_data> list = null;
			for (int i = 0; i < ct; i++)
			{
				ExceedLimitPetInfo info = new ExceedLimitPetInfo();
				info.pet_id = response.pets[i].pet_id;
				info.quality = response.pets[i].quality;
				info.need_pet = response.pets[i].need_pet;
				// A pet with quality 0 takes its quality from the first pet-evolution row whose
				// pet_id equals need_pet. The query must return at least one row, since list[0] is
				// read.
				if(info.quality == 0)
				{
					list = s_pet_evolution_info.GetDataByQuery((new string[]{"pet_id"}), (new string[]{"=="}), (new string[]{(info.need_pet.ToString())}));
					info.quality = list[0].quality;
				}
				info.need_type = response.pets[i].need_type;
				ExceedLimitMgr.Instance.petInfoL.Add(info);
			}
			ExceedLimitMgr.Instance.bossID = response.boss;
			// The remaining count is the total minus the attacks already used. For example, a
			// total of 5 with 2 used gives 3.
			ExceedLimitMgr.Instance.remainAttckNum = ExceedLimitMgr.Instance.attckNumTotal - response.attack_number;
			ExceedLimitMgr.Instance.remainTime = response.time;
			// The player's own entry is copied only when present; otherwise useInfo keeps its
			// earlier values.
			if (response.self != null)
			{
				ExceedLimitMgr.Instance.useInfo.rank = response.self.rank;
				ExceedLimitMgr.Instance.useInfo.role_id = response.self.role_id;
				ExceedLimitMgr.Instance.useInfo.role_name = response.self.role_name;
				ExceedLimitMgr.Instance.useInfo.hurt = response.self.hurt;
			}

			ExceedLimitFrame.Register();
			App.game.guiMgr.ShowFrame("ExceedLimit", false);
			// NeedRefreshTime is set to 0 after the window is shown.
			ExceedLimitFrame.Instance.NeedRefreshTime = 0f;

			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseEnterLimit");
		}

		public static void SendExceedLimitMapEnter()
		{
			ConnectingFrame.StartConnect(string.Empty);
			Attack send = new Attack();
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.CHALLENGE_LIMIT, (int)ChallengeLimitMsgIdEnum.ATTACK), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
		}

		public static void ResponseExceedLimitMapEnter(NetMsg msg)
		{
			// When leaving an NPC scene, its map id is stored before the boss scene replaces the
			// current state.
			if(App.game.sceneMgr.State is NpcSceneState)
			{
				NpcSceneState npcState = App.game.sceneMgr.State as NpcSceneState;
				App.game.sceneMgr.SceneLastNpcMapId = npcState.MapId;
			}
			// The scene name is read from the config key and stored statically before the state
			// object is built from it.
			ExceedLimitSceneState.SceneName = SysDef.GetConfig("boss_oneplayer_scene_id");
			ExceedLimitSceneState sceneState = new ExceedLimitSceneState(ExceedLimitSceneState.SceneName, App.game.sceneMgr);
			App.game.sceneMgr.enterScene(sceneState);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseExceedLimitMapEnter");
		}

		public static void SendExceedLimitExit()
		{
			// Auto-attack is switched off before the exit request is sent.
			if(JoyStickFrame.Instance != null)
				JoyStickFrame.Instance.AutoAttack(false);
			ConnectingFrame.StartConnect(string.Empty);
			LimitExit send = new LimitExit();
			byte[] sendBytes = SysUtil.GetByteFromProtoBuf(send);
			NetMsg sendNet = new NetMsg(SysUtil.MsgIdSplice((int)MessageIdEnum.CHALLENGE_LIMIT, (int)ChallengeLimitMsgIdEnum.LIMIT_EXIT), sendBytes);
			App.game.netMgr.SendMsg(sendNet);
			Debuger.Log("SendExceedLimitExit");
		}

		public static void ResponseExceedLimitExit(NetMsg msg)
		{
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseExceedLimitExit");

			// The exit reply only closes and unregisters SelectDialog; no scene change happens
			// here.
			App.game.guiMgr.CloseFrame("SelectDialog");
			App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
		}

		public static void ResponseExceedLimitRefresh(NetMsg msg)
		{
			Debuger.Log("ResponseExceedLimitRefresh");
			MonsterRefresh response = SysUtil.DeserializeProtobuf<MonsterRefresh>(msg.Value);
			ActivityMainUIFrame.Instance.SetBossHpVisility(true);
			ExceedLimitSceneState state = App.game.sceneMgr.State as ExceedLimitSceneState;
			int ct = response.monsters.Count;
			// The first monster in the list is treated as the boss. Its id becomes bossId, and its
			// npc data fills the boss name, level and hp display below.
			if(ct > 0)
			{
				state.bossId = response.monsters[0].id;
			}
			for(int i = 0; i < ct; i ++)
			{
				state.CreateMonster(response.monsters[i].id, response.monsters[i].npc_id, MsgPlayer.TransToVictor3(response.monsters[i].position), MsgPlayer.TransToQuaternion(response.monsters[i].rotation), response.monsters[i].group, response.monsters[i].hp, response.monsters[i].hp_max);
			}
			//更新ui
			s_npc_info.s_npc_info_data npcInfo = ct > 0 ? s_npc_info.GetDataById(response.monsters[0].npc_id) : null;
			if(npcInfo != null && ActivityMainUIFrame.Instance != null)
			{
				ActivityMainUIFrame.Instance.SetBossName(App.game.multiLangMgr.GetText(npcInfo.name));
				ActivityMainUIFrame.Instance.SetBossLevel(npcInfo.level);
				ActivityMainUIFrame.Instance.SetBossHp(response.monsters[0].hp, response.monsters[0].hp_max);
			}
			//播放关卡bgm
			ExceedLimitSceneState sceneState = App.game.sceneMgr.State as ExceedLimitSceneState;
			sceneState.PlayBgSound(SysDef.GetConfig("boss_oneplayer_scene_sound"));
		}

		public static void ResponseExceedLimitFinish(NetMsg msg)
		{
			Debuger.Log("ResponseExceedLimitFinish");
			LimitFinishResponse response = SysUtil.DeserializeProtobuf<LimitFinishResponse>(msg.Value);

			// Pauses the AI of every player object that has one before the result window opens.
			foreach(PlayerObject obj in ObjectContainer.playerObjects.Values)
			{
				if(obj.aiMgr != null)
					obj.aiMgr.Pause(true);
			}

			// The battle timer and joystick frames are removed only when they exist.
			if(BattleTimeFrame.Instance != null)
				BattleTimeFrame.UnRegister();
			if(JoyStickFrame.Instance != null)
			{
				App.game.guiMgr.UnRegisterFrame("joystick", false);
				App.game.guiMgr.CloseFrame("joystick");
			}
			ExceedLimitFinishFrame.Register();
			App.game.guiMgr.ShowFrame("ExceedLimitFinish", false);
			ExceedLimitFinishFrame.Instance.Init(response.rank, response.total_hurt, response.current_hurt, response.last_rank, response.last_hurt);
			// The title text id is chosen by the time_out flag.
			string str = App.game.multiLangMgr.GetText(response.time_out? 21000491:21000490);
			ExceedLimitFinish.Instance.SetTitle(str);
		}
	}
}
