/*
 * Client side of the world boss mode. Each Send method builds a protobuf request, serializes it
 * and sends it as a NetMsg, and each Response method deserializes a server message and updates
 * scenes, frames and player state. Most requests call ConnectingFrame.StartConnect, and the
 * matching response ends it with EndConnect. The flow runs from the boss page to entering the boss
 * map, then through live sync messages for boss spawn, HP, damage ranking and member count, and
 * ends with finish, clearing rewards and the end ranking. Shared state lives on App.game and on
 * the current BossSceneState: ResponseWorldBossRefresh sets its bossId and ResponseWorldBossSync
 * reads it.
 */
using System;

namespace Seed
{
	internal class MsgBoss
	{
		public MsgBoss()
		{
		}

		/// <summary>
		/// Opens the world boss page. ResponseWorldBossPage closes the connecting state started
		/// here with EndConnect on both its level-gate path and its normal path. Every request in
		/// this class passes 32 as the first MsgIdSplice argument.
		/// </summary>
		public static void SendWorldBossPage()
		{
			ConnectingFrame.StartConnect(string.Empty);
			battle.BossPage bossPage = new battle.BossPage();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(bossPage);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 19), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void ResponseWorldBossPage(NetMsg msg)
		{
			battle.BossPageResponse protoObject = SysUtil.DeserializeProtobuf<battle.BossPageResponse>(msg.Value);
			// Level gate: a player below WorldBossFrame.getNeedLevel() gets tip 21000182 and the
			// page does not open. The reply has already been deserialized at this point but is not
			// used on this path.
			if (App.game.localUserData.Level < WorldBossFrame.getNeedLevel())
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000182, null));
				ConnectingFrame.EndConnect();
				return;
			}
			// Init reads WorldBossFrame.Instance, so it runs after Register and ShowFrame.
			// ResponseWorldBossEndRanking uses the same order for WorldBossFinish.
			WorldBossFrame.Register();
			App.game.guiMgr.ShowFrame("WorldBoss", false);
			WorldBossFrame.Instance.Init(protoObject);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossPage");
		}

		public static void SendWorldBossMapEnter()
		{
			ConnectingFrame.StartConnect(string.Empty);
			battle.WorldBossMapEnter worldBossMapEnter = new battle.WorldBossMapEnter();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(worldBossMapEnter);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 2), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
		}

		public static void ResponseWorldBossMapEnter(NetMsg msg)
		{
			battle.WorldBossMapEnterResponse worldBossMapEnterResponse = SysUtil.DeserializeProtobuf<battle.WorldBossMapEnterResponse>(msg.Value);
			// Saves the NPC map being left into SceneLastNpcMapId before enterScene replaces
			// State. If the current state is not an NpcSceneState, the id saved earlier stays.
			if (App.game.sceneMgr.State is NpcSceneState)
			{
				NpcSceneState npcSceneState = App.game.sceneMgr.State as NpcSceneState;
				App.game.sceneMgr.SceneLastNpcMapId = npcSceneState.MapId;
			}
			// No reply field is read; receiving the reply is enough to switch into a new
			// BossSceneState.
			BossSceneState state = new BossSceneState(BossSceneState.SceneName, App.game.sceneMgr);
			App.game.sceneMgr.enterScene(state);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossMapEnter");
		}

		public static void SendWorldBossExit()
		{
			ConnectingFrame.StartConnect(string.Empty);
			battle.WorldBossExit worldBossExit = new battle.WorldBossExit();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(worldBossExit);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 14), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendWorldBossExit");
		}

		public static void ResponseWorldBossExit(NetMsg msg)
		{
			battle.WorldBossExitResponse worldBossExitResponse = SysUtil.DeserializeProtobuf<battle.WorldBossExitResponse>(msg.Value);
			// No exit reply field is read. The client returns to the village with argument 0 and
			// closes the connecting state opened by SendWorldBossExit.
			CommonTools.ReturnToVillage(0);
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossExit");
		}

		public static void ResponseWorldBossStart(NetMsg msg)
		{
			Debuger.Log("ResponseWorldBossStart");
			battle.WorldBossStart worldBossStart = SysUtil.DeserializeProtobuf<battle.WorldBossStart>(msg.Value);
			// Every UI update here is skipped while ActivityMainUIFrame is closed, but the
			// prepare-sound check below still runs whenever the scene is a BossSceneState.
			if (ActivityMainUIFrame.Instance != null)
			{
				ActivityMainUIFrame.Instance.SetPeopleCount(worldBossStart.member);
				ActivityMainUIFrame.Instance.SetTime(worldBossStart.escape_timeout);
				ActivityMainUIFrame.Instance.SetEncourageCount(worldBossStart.courage_up);
				PlayerObject playerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				// owner_damage is stored on the local player's actor data and then shown with text
				// 700437 appended to the number.
				playerObject.actorData.DamageCount = worldBossStart.owner_damage;
				string str = playerObject.actorData.DamageCount.ToString();
				ActivityMainUIFrame.Instance.SetOwnerValue(str + App.game.multiLangMgr.GetText(700437, null));
				ActivityMainUIFrame.Instance.SetPerpareTime(worldBossStart.prepare_escape_time);
			}
			if (App.game.sceneMgr.State is BossSceneState)
			{
				BossSceneState bossSceneState = App.game.sceneMgr.State as BossSceneState;
				// The prepare music starts only when prepare_escape_time is above 5. A value of 5
				// or less leaves the current background sound playing.
				if (worldBossStart.prepare_escape_time > 5)
				{
					bossSceneState.PlayBgSound(SysDef.GetConfig("battle_boss_sound_prepare"));
				}
			}
		}

		public static void ResponseWorldBossRefresh(NetMsg msg)
		{
			Debuger.Log("WorldBossRefresh");
			battle.WorldBossRefresh worldBossRefresh = SysUtil.DeserializeProtobuf<battle.WorldBossRefresh>(msg.Value);
			// The boss is spawned only while both the boss scene and ActivityMainUIFrame exist;
			// otherwise the refresh only logs.
			if (App.game.sceneMgr.State is BossSceneState && ActivityMainUIFrame.Instance != null)
			{
				ActivityMainUIFrame.Instance.SetBossHpVisility(true);
				// Config battle_boss_role_euler holds three comma-separated integers, and each is
				// divided by 100 for the boss rotation, so "0,18000,0" would give (0, 180, 0).
				// Fewer than three entries make the array index throw.
				string[] array = SysDef.GetConfig("battle_boss_role_euler").Split(new char[]
				{
					','
				});
				UnityEngine.Vector3 euler = new UnityEngine.Vector3((float)int.Parse(array[0]) / 100f, (float)int.Parse(array[1]) / 100f, (float)int.Parse(array[2]) / 100f);
				BossSceneState bossSceneState = App.game.sceneMgr.State as BossSceneState;
				bossSceneState.CreateMonster(worldBossRefresh.id, worldBossRefresh.npc_id, MsgPlayer.TransToVictor3(worldBossRefresh.position), euler, worldBossRefresh.group, worldBossRefresh.hp, worldBossRefresh.hp_max);
				// ResponseWorldBossSync later uses bossId to find the boss object whose HP it
				// changes.
				bossSceneState.bossId = worldBossRefresh.id;
				s_npc_info.s_npc_info_data dataById = s_npc_info.GetDataById(worldBossRefresh.npc_id);
				// The name, level and HP labels need the s_npc_info row. If npc_id has no row, the
				// boss is still created but these labels are not updated.
				if (dataById != null && ActivityMainUIFrame.Instance != null)
				{
					ActivityMainUIFrame.Instance.SetBossName(App.game.multiLangMgr.GetText(dataById.name, null));
					ActivityMainUIFrame.Instance.SetBossLevel(dataById.level);
					ActivityMainUIFrame.Instance.SetBossHp(worldBossRefresh.hp, worldBossRefresh.hp_max);
				}
				if (App.game.sceneMgr.State is BossSceneState)
				{
					BossSceneState bossSceneState2 = App.game.sceneMgr.State as BossSceneState;
					bossSceneState2.PlayBgSound(SysDef.GetConfig("battle_boss_sound_fight"));
				}
				ActivityMainUI.instance.RestGiftNum();
			}
		}

		/// <summary>
		/// Only a diamond revive starts the connecting state, but ResponseWorldBossRevive calls
		/// EndConnect either way.
		/// </summary>
		public static void SendWorldBossRevive(bool isDiamond)
		{
			if (isDiamond)
			{
				ConnectingFrame.StartConnect(string.Empty);
			}
			battle.WorldBossRevive worldBossRevive = new battle.WorldBossRevive();
			worldBossRevive.diamond = isDiamond;
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(worldBossRevive);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 5), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendWorldBossRevive : " + isDiamond);
		}

		public static void ResponseWorldBossRevive(NetMsg msg)
		{
			battle.WorldBossReviveResponse worldBossReviveResponse = SysUtil.DeserializeProtobuf<battle.WorldBossReviveResponse>(msg.Value);
			// The revived actor may be any player in the scene. Local-only steps are gated on
			// actor.id matching the local UserID, and an unknown id skips straight to EndConnect.
			PlayerObject playerObject = ObjectContainer.GetPlayerObject(worldBossReviveResponse.actor.id);
			if (playerObject != null)
			{
				if (worldBossReviveResponse.actor.id == App.game.localUserData.UserID)
				{
					// Points the camera at the revived local model only when the camera has no
					// target; an existing target is kept.
					if (App.game.sceneMgr.sceneCamera.Target == null)
					{
						App.game.sceneMgr.sceneCamera.Target = playerObject.model.baseModel;
					}
					JoyStickFrame.Instance.Enable = true;
					if (BossReviveFrame.Instance != null)
					{
						BossReviveFrame.UnRegister();
					}
					// The diamond cost tip appears only for an automatic revive while the revive
					// frame was not opened. The cost comes from config battle_boss_revive_diamond,
					// parsed as an int. hasOpenedReviveFrame is then cleared for the next death.
					if (App.game.sceneMgr.State is BossSceneState && (App.game.sceneMgr.State as BossSceneState).autoRevive && !(App.game.sceneMgr.State as BossSceneState).hasOpenedReviveFrame)
					{
						ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000075, new string[]
						{
							int.Parse(SysDef.GetConfig("battle_boss_revive_diamond")).ToString()
						}));
					}
					(App.game.sceneMgr.State as BossSceneState).hasOpenedReviveFrame = false;
				}
				playerObject.Rotation = MsgPlayer.TransToQuaternion(worldBossReviveResponse.rotation);
				playerObject.Position = MsgPlayer.TransToVictor3(worldBossReviveResponse.position);
				// The overhead info item is created the first time it is needed; after that it is
				// only re-shown.
				if (playerObject.actorItem == null)
				{
					playerObject.AddInfomation();
				}
				else
				{
					playerObject.actorItem.gameObject.SetActive(true);
				}
				playerObject.actorData.HP = playerObject.actorData.HPMAX;
				playerObject.actorData.MP = playerObject.actorData.MPMAX;
				playerObject.GameObjectEntity.SetActiveRecursively(true);
				// Position and rotation come from the reply, HP and MP are refilled to their
				// maximums, and the actor is stopped at that spot before its skill control is
				// reset.
				ActorAction.StopMove(worldBossReviveResponse.actor.id, playerObject.Position, playerObject.Rotation);
				playerObject.skillController.ResetSkillControl();
				if (worldBossReviveResponse.actor.id == App.game.localUserData.UserID)
				{
					joystickWarpper.Instance.ResetSkillCoolTime();
					// For each battle skill slot, the cooldown is cleared and energy is topped up
					// to EnergyMax. Joystick icons use slot index i + 1, while joystickWarpper
					// uses i.
					for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++)
					{
						BattleSkill battleSkill = App.game.localUserData.battleSkills[i] as BattleSkill;
						battleSkill.CoolTime = 0f;
						if (battleSkill.CurEnergy < battleSkill.EnergyMax && battleSkill.EnergyMax > 0)
						{
							battleSkill.CurEnergy = battleSkill.EnergyMax;
						}
						// A slot with Id -1 gets an empty icon and no further setup.
						if (battleSkill.Id == -1)
						{
							if (JoyStickFrame.Instance != null)
							{
								JoyStickFrame.Instance.SetSkillIcon(i + 1, string.Empty);
							}
						}
						else
						{
							// The "_cool" icon and IsCool are set when the skill's MP cost is
							// above the current MP.
							if ((float)battleSkill.CostMp > App.game.localUserData.actorData.MP)
							{
								if (JoyStickFrame.Instance != null)
								{
									JoyStickFrame.Instance.SetSkillIcon(i + 1, battleSkill.ShowIcon + "_cool");
								}
								battleSkill.IsCool = true;
							}
							else
							{
								if (JoyStickFrame.Instance != null)
								{
									JoyStickFrame.Instance.SetSkillIcon(i + 1, battleSkill.ShowIcon);
								}
								battleSkill.IsCool = false;
							}
							if (battleSkill.EnergyMax > 0 && null != joystickWarpper.Instance)
							{
								// Time left until the next whole energy point is (Ceil(CurEnergy)
								// - CurEnergy) * EnergyInterval / 1000. With CurEnergy 2.4 and
								// EnergyInterval 5000 this is 0.6 * 5 = 3. Because CurEnergy was
								// raised to EnergyMax above, a whole EnergyMax gives 0 here, and
								// the fallback below does not fire.
								float num = ((float)UnityEngine.Mathf.Ceil(battleSkill.CurEnergy) - battleSkill.CurEnergy) * (float)battleSkill.EnergyInterval / 1000f;
								// A zero gap while energy is below max means a full interval
								// remains, so the value becomes EnergyInterval / 1000.
								if (num == 0f && battleSkill.CurEnergy != battleSkill.EnergyMax)
								{
									num = (float)battleSkill.EnergyInterval / 1000f;
								}
								if (null != joystickWarpper.Instance)
								{
									joystickWarpper.Instance.SetSkillCoolTime(i, num);
								}
								joystickWarpper.Instance.SetEnergyNum(i, (int)battleSkill.CurEnergy);
							}
						}
					}
				}
				// Every pet's HP is refilled, and ObjectFact.SetPet is then called with this
				// player's serverId and -1L.
				if (playerObject.actorData.petInfo.Count > 0)
				{
					foreach (PetInfo current in playerObject.actorData.petInfo.Values)
					{
						current.PetHp = current.PetHpMax;
					}
					ObjectFact.SetPet(playerObject.actorData.serverId, -1L);
				}
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossRevive");
		}

		public static void ResponseWorldBossSync(NetMsg msg)
		{
			battle.WorldBossSync worldBossSync = SysUtil.DeserializeProtobuf<battle.WorldBossSync>(msg.Value);
			Debuger.Log("ResponseWorldBossSync : " + worldBossSync.boss_hp_now);
			if (ActivityMainUIFrame.Instance != null && App.game.sceneMgr.State is BossSceneState)
			{
				BossSceneState bossSceneState = App.game.sceneMgr.State as BossSceneState;
				// The boss is looked up by the bossId saved in ResponseWorldBossRefresh. Before
				// any refresh, or once that object is gone, the sync only logs.
				PlayerObject playerObject = ObjectContainer.GetPlayerObject(bossSceneState.bossId);
				if (playerObject != null)
				{
					// The received boss_hp_now is taken off the stored HP, and the resulting value
					// is what UpdateBossHp receives.
					playerObject.actorData.HP -= (int)worldBossSync.boss_hp_now;
					ActivityMainUIFrame.Instance.UpdateBossHp(playerObject.actorData.HP, true);
				}
			}
		}

		public static void ResponseWorldBossDamageSync(NetMsg msg)
		{
			battle.WorldBossDamageSync worldBossDamageSync = SysUtil.DeserializeProtobuf<battle.WorldBossDamageSync>(msg.Value);
			Debuger.Log("ResponseWorldBossDamageSync : " + worldBossDamageSync.list.Count);
			// The ranking list is reset first, and then rows are rewritten in server order. Entry
			// i becomes rank i + 1, so the first entry shows as "1 nickname".
			ActivityMainUI.instance.ResetMainItemList();
			int count = worldBossDamageSync.list.Count;
			int i = 0;
			while (i < count)
			{
				battle.WorldBossDamageSync.DamageInfo damageInfo = worldBossDamageSync.list[i];
				Debuger.Log(string.Concat(new object[]
				{
					"ResponseWorldBossDamageSync - : ",
					damageInfo.nickname,
					" , ",
					damageInfo.damage,
					" , ",
					damageInfo.percent
				}));
				if (ActivityMainUIFrame.Instance != null)
				{
					string nickname = (i + 1).ToString() + " " + damageInfo.nickname;
					// A row whose nickname equals the local Nickname is wrapped in the "[ffff00]"
					// and "[-]" markup. Matching is by name, so any row with the same nickname is
					// also marked.
					if (damageInfo.nickname == App.game.localUserData.Nickname)
					{
						nickname = "[ffff00]" + nickname + "[-]";
					}
					// The value column reads damage, a slash, the formatted percent and a percent
					// sign. i is passed as both index arguments.
					ActivityMainUIFrame.Instance.UpdateItemByIndex(i, i, nickname, damageInfo.damage.ToString() + "/" + CommonTools.FormatDamagePersent(damageInfo.percent) + "%");
				}
				i++;
			}
		}

		public static void ResponseWorldBossMemberSync(NetMsg msg)
		{
			battle.WorldBossMemberSync worldBossMemberSync = SysUtil.DeserializeProtobuf<battle.WorldBossMemberSync>(msg.Value);
			Debuger.Log("ResponseWorldBossMemberSync : " + worldBossMemberSync.member);
			if (ActivityMainUIFrame.Instance != null)
			{
				ActivityMainUIFrame.Instance.SetPeopleCount(worldBossMemberSync.member);
			}
		}

		/// <summary>
		/// ResponseWorldBossCourageUpResponse ends the connecting state opened here.
		/// </summary>
		public static void SendWorldBossCourageUp()
		{
			ConnectingFrame.StartConnect(string.Empty);
			battle.WorldBossCourageUp worldBossCourageUp = new battle.WorldBossCourageUp();
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(worldBossCourageUp);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 11), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendWorldBossCourageUp");
		}

		public static void ResponseWorldBossCourageUpResponse(NetMsg msg)
		{
			battle.WorldBossCourageUpResponse worldBossCourageUpResponse = SysUtil.DeserializeProtobuf<battle.WorldBossCourageUpResponse>(msg.Value);
			if (ActivityMainUIFrame.Instance != null)
			{
				// The encourage count and CD change only for the local role, while the effect is
				// shown for whichever role_id is in the reply.
				if (App.game.localUserData.actorData.serverId == worldBossCourageUpResponse.role_id)
				{
					ActivityMainUIFrame.Instance.SetEncourageCount(worldBossCourageUpResponse.courage_up);
					ActivityMainUIFrame.Instance.SetCD(worldBossCourageUpResponse.time);
				}
				ActivityMainUIFrame.Instance.SetEffect(worldBossCourageUpResponse.role_id);
			}
			// On every courage-up reply, including one for another role, the UpCourage and
			// PurchaseDialog frames are closed if they are open.
			if (UpCourageFrame.Instance != null)
			{
				App.game.guiMgr.CloseFrame("UpCourage");
			}
			if (PurchaseDialogFrame.Instance != null)
			{
				App.game.guiMgr.CloseFrame("PurchaseDialog");
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossCourageUpResponse");
		}

		public static void ResponseWorldBossFinish(NetMsg msg)
		{
			// Starts the connecting state without ending it; ResponseWorldBossClearing ends with
			// EndConnect. The joystick frame and any revive frame are closed here.
			ConnectingFrame.StartConnect(string.Empty);
			App.game.guiMgr.CloseFrame("joystick");
			if (BossReviveFrame.Instance != null)
			{
				BossReviveFrame.UnRegister();
			}
			Debuger.Log("ResponseWorldBossFinish");
		}

		public static void ResponseWorldBossClearing(NetMsg msg)
		{
			battle.WorldBossClearing worldBossClearing = SysUtil.DeserializeProtobuf<battle.WorldBossClearing>(msg.Value);
			// The result frame is registered before the loop calls AddItem and SetBossBattleDesc
			// on its Instance.
			BossBattleFrame.Register(true);
			Debuger.Log("ResponseWorldBossClearing : " + worldBossClearing.rewards.Count);
			int count = worldBossClearing.rewards.Count;
			int i = 0;
			while (i < count)
			{
				battle.WorldBossClearing.RewardInfo rewardInfo = worldBossClearing.rewards[i];
				Debuger.Log("ResponseWorldBossClearing  1 : " + rewardInfo);
				lib.Item item = rewardInfo.item;
				string name = CommonTools.GetPackageResIconName((int)item.type, item.item_id);
				string number = CommonTools.NumberFormat(item.num);
				string modePrefabName = CommonTools.GetPackageResName((int)item.type, item.item_id);
				// Each reward's label text id is 700443 plus the reward type, so type 2 uses text
				// 700445.
				string text = App.game.multiLangMgr.GetText(700443 + rewardInfo.type, null);
				// The last argument is the item_id only for Goods items; every other item type
				// passes 0.
				BossBattleFrame.Instance.AddItem(name, text, modePrefabName, number, (item.type != lib.ItemType.Goods) ? 0 : item.item_id);
				i++;
			}
			string bossBattleDesc = App.game.multiLangMgr.GetText(700441, new string[]
			{
				worldBossClearing.damage.ToString(),
				CommonTools.FormatDamagePersent(worldBossClearing.percent)
			});
			BossBattleFrame.Instance.SetBossBattleDesc(bossBattleDesc);
			// The rank line is set only for a ranking of 10 or lower; higher rankings leave it
			// unset.
			if (worldBossClearing.ranking <= 10)
			{
				BossBattleFrame.Instance.SetRank(App.game.multiLangMgr.GetText(700442, new string[]
				{
					worldBossClearing.ranking.ToString()
				}));
			}
			ConnectingFrame.EndConnect();
		}

		public static void ResponseWorldBossGift(NetMsg msg)
		{
			Debuger.Log("ResponseWorldBossGift");
			battle.BossAttackBoxResponse bossAttackBoxResponse = SysUtil.DeserializeProtobuf<battle.BossAttackBoxResponse>(msg.Value);
			for (int i = 0; i < bossAttackBoxResponse.items.Count; i++)
			{
				// Each box item in the reply is passed to setBoxKey in order.
				ActivityMainUIFrame.Instance.setBoxKey(bossAttackBoxResponse.items[i]);
			}
		}

		public static void ResponseWorldBossEndRanking(NetMsg msg)
		{
			Debuger.Log("ResponseWorldBossEndRanking");
			battle.BossEndRanking protoObject = SysUtil.DeserializeProtobuf<battle.BossEndRanking>(msg.Value);
			WorldBossFinishFrame.Register();
			App.game.guiMgr.ShowFrame("WorldBossFinish", false);
			WorldBossFinishFrame.Instance.Init(protoObject);
		}

		/// <summary>
		/// type is cast to gift.ActivityType. The reply carries it back, and
		/// ResponseWorldBossStamina dispatches on it.
		/// </summary>
		public static void SendWorldBossStaminaBuy(int type)
		{
			ConnectingFrame.StartConnect(string.Empty);
			battle.WorldBossResourceBuy worldBossResourceBuy = new battle.WorldBossResourceBuy();
			worldBossResourceBuy.type = (gift.ActivityType)type;
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(worldBossResourceBuy);
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(32, 37), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendWorldBossStaminaBuy");
		}

		public static void ResponseWorldBossStamina(NetMsg msg)
		{
			battle.WorldBossResourceBuyResponse worldBossResourceBuyResponse = SysUtil.DeserializeProtobuf<battle.WorldBossResourceBuyResponse>(msg.Value);
			// Type 21 closes the stamina frame and shows the new value. Types 23 and 24 refresh
			// samsara stamina from localUserData instead of the reply value. Types 26 and 27, in
			// the nested switch, both set the team remaining times. Any other type only ends the
			// connecting state.
			switch (worldBossResourceBuyResponse.type)
			{
			case (gift.ActivityType)21:
				WorldBossStaminaFrame.Instance.Close();
				if (WorldBossFrame.Instance != null)
				{
					WorldBoss.Instance.staminaNum.text = worldBossResourceBuyResponse.value.ToString();
				}
				break;
			case (gift.ActivityType)23:
				if (SamsaraTowerEnterFrame.Instance != null)
				{
					SamsaraTowerEnterFrame.Instance.SetSamsaraStamina(App.game.localUserData.singleSamsaraStamina);
				}
				break;
			case (gift.ActivityType)24:
				if (SamsaraTowerEnterFrame.Instance != null)
				{
					SamsaraTowerEnterFrame.Instance.SetSamsaraStamina(App.game.localUserData.multiSamsaraStamina);
				}
				break;
			default:
				switch (worldBossResourceBuyResponse.type)
				{
				case (gift.ActivityType)26:
					if (TeamCustomListFrame.Instance != null)
					{
						TeamCustomListFrame.Instance.remain_time = worldBossResourceBuyResponse.value;
						TeamCustomList.Instance.SetRemainTimes(worldBossResourceBuyResponse.value);
					}
					break;
				case (gift.ActivityType)27:
					if (TeamCustomListFrame.Instance != null)
					{
						TeamCustomListFrame.Instance.remain_time = worldBossResourceBuyResponse.value;
						TeamCustomList.Instance.SetRemainTimes(worldBossResourceBuyResponse.value);
					}
					break;
				}
				break;
			}
			ConnectingFrame.EndConnect();
			Debuger.Log("ResponseWorldBossStaminaBuy");
		}

		public static void ResponseWorldBossReplace(NetMsg msg)
		{
			battle.WorldBossReplaceResponse worldBossReplaceResponse = SysUtil.DeserializeProtobuf<battle.WorldBossReplaceResponse>(msg.Value);
			string text = string.Empty;
			// killed selects text 21000084, and otherwise 21000085 is used; either text goes to
			// NoticeFrame.
			if (worldBossReplaceResponse.killed)
			{
				text = App.game.multiLangMgr.GetText(21000084, null);
			}
			else
			{
				text = App.game.multiLangMgr.GetText(21000085, null);
			}
			NoticeFrame.AddNotice(text);
			Debuger.Log("ResponseWorldBossReplace");
		}
	}
}
