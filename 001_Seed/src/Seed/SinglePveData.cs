/*
 * Runs a single-player PVE map entirely on the client. It builds the protobuf messages a server
 * would send (scene switch, game start, player setup, actor spawns, mana regen, finish, leave
 * room) and passes each one straight into the matching local response handler. Init loads the map
 * row, the per-scene goal and condition lists, the map level and the timers; SceneSwitch moves on
 * to the next scene's goal. LoadingSceneSuccess sends the player and game-start data, sorts NPC
 * groups into spawn queues and starts the clock. Update, called each frame by SimulationMgr,
 * counts down delayed spawns and runs the time limit and mana regen, while CollisionTrigger,
 * GroupClear, AllMonsterDead and OneActorDead react to game events and call Finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace Seed
{
    class SinglePveData
    {
        /// <summary>
        /// Pending spawn of one NPC group: groupKeyId is its key in the battle state's npcGroupDic.
        /// In the delay queue, delayTime is the seconds left before it spawns. In the trigger and
        /// death queues, it is the delay to apply once the condition fires.
        /// </summary>
        public class DelayBornMonster
        {
            public int groupKeyId;
            public float delayTime;
        }
        /// <summary>
        /// Groups counting down to spawn; Update lowers delayTime each frame, then spawns and
        /// removes each entry once it drops below zero.
        /// </summary>
        public List<DelayBornMonster> delayBornMonsterL = new List<DelayBornMonster>();
        /// <summary>
        /// Groups waiting for a collision trigger whose id equals their group's conditionId;
        /// handled in CollisionTrigger.
        /// </summary>
        public List<DelayBornMonster> triggerBornMonsterL = new List<DelayBornMonster>();
        /// <summary>
        /// Groups waiting for the group whose id equals their conditionId to be cleared; handled in
        /// GroupClear.
        /// </summary>
        public List<DelayBornMonster> deadBornMonsterL = new List<DelayBornMonster>();
        /// <summary>
        /// Key of the gate group, spawned once a non-final scene has no monster group pending; -1
        /// means none is set or it has already spawned.
        /// </summary>
        public int gateBornMonsterL = -1;

        /// <summary>
        /// Id of the s_pve_info row loaded by Init; InitPlayerInfo reads the start position and
        /// rotation from the same row.
        /// </summary>
        private int mapDataId;

        /// <summary>
        /// Index into sceneIds and into every comma-separated per-scene list (goals, conditions,
        /// start position, rotation); 0 is the first scene.
        /// </summary>
        private int curSceneIndex;
        /// <summary>
        /// Last id handed to a spawned actor. Init resets it to 0 and RefreshActorGroup raises it
        /// by one per NPC, so ids stay distinct across all scenes of one map run.
        /// </summary>
        private int monsterId = 0;

        /// <summary>
        /// Seconds spent on the map, compared against totalTime. It grows only in Update's timer
        /// branch, and SceneSwitch does not reset it, so the limit covers all scenes together.
        /// </summary>
        public float mapTime = 0.0f;
        /// <summary>
        /// Gates the clock, delayed spawns and mana regen in Update. LoadingSceneSuccess sets it;
        /// SceneSwitch, Finish, CloseMap and LeaveRoom clear it.
        /// </summary>
        private bool needAddMapTime = false;
        /// <summary>
        /// Set by SendLevelRoom so the leave runs at the start of the next Update rather than
        /// inside the caller.
        /// </summary>
        private bool needLeaveRoom = false;

        /// <summary>
        /// Time limit in seconds from the map row's limitedTime; Update ends the map when mapTime
        /// passes it.
        /// </summary>
        private int totalTime;
        private int twoStarTime;
        private int threeStarTime;

        /// <summary>
        /// Countdown in seconds to the next mana regen tick; recoverInterMpTime is the full tick
        /// length it is reset to.
        /// </summary>
        private float recoverMpTime;
        private float recoverInterMpTime;

        /// <summary>
        /// True from Init until CloseMap or LeaveRoom; while false, Update returns at once.
        /// </summary>
        public bool isSingleMap = false;

        //遗产掉落的数量
        public int drop_num = 0;

        //mapType
        public int map_id = 0;
        public int map_type = 0;

        /// <summary>
        /// Win and lose rule of the current scene. The numeric values match the integer codes
        /// parsed from the goal list in Init and SceneSwitch.
        /// </summary>
        private enum GoalTypeE
        {
            AllMonster = 0,
            Boss = 1,
            Guard = 2,
            TimeUp = 3,
            AllMonsterOrTimeUp = 4,
            SpecialMonster = 5, // 击杀指定怪物
            UnSpecialMonster = 6, // 击杀非指定怪物
        }
        private GoalTypeE goalType;
        /// <summary>
        /// Goal code per scene, indexed by curSceneIndex; goalConditions holds the matching
        /// parameter per scene.
        /// </summary>
        private string[] goals;

        private enum GroupTypeE
        {
            Item = 0,
            Self = 1,
            Monster = 2,
        }

        /// <summary>
        /// Parameter of the current goal. For SpecialMonster and UnSpecialMonster it is an NPC
        /// type. For Boss and Guard it is the client id of the NPC looked up by ObjectContainer.
        /// </summary>
        private int goalCondition;
        private string[] goalConditions;

        /// <summary>
        /// Reset to 3 by Init and set to 0 when Finish reports a loss.
        /// </summary>
        public int Star = 3;
        private int combo = 0;
        
        private bool isFinish = false;

        public int mapLv = 1;

        private List<int> sceneIds = new List<int>();

        public SimuActorData simuActorData = new SimuActorData();
        public HoldSkill holdSkill = new HoldSkill();

        public long partnerId = 0;

        /// <summary>
        /// Goal monsters still to kill under SpecialMonster or UnSpecialMonster; LoadGroupInfo
        /// counts them per scene and OneActorDead counts them down.
        /// </summary>
        private int goalNum = 0;

        public int Combo
        {
            get { return combo; }
            set { combo = value; }
        }

        public bool IsFinish
        {
            get { return isFinish; }
        }

        /// <summary>
        /// Must run before SceneSwitch or LoadingSceneSuccess, since it fills goals, goalConditions
        /// and sceneIds, which those methods index by curSceneIndex. A goal code outside 0 to 6
        /// leaves goalType as it was for the previous map.
        /// </summary>
        public void Init(int dataId, int[] scenesId)
        {
            mapDataId = dataId;

            isFinish = false;
            Star = 3;
            combo = 0;
            isSingleMap = true;
            needLeaveRoom = false;
            simuActorData.damageInfoL.Clear();

            sceneIds.Clear();
            // Copies the ids into the list, so later changes to the caller's array do not affect
            // this run.
            for (int i = 0; i < scenesId.Length; i++)
            {
                sceneIds.Add(scenesId[i]);
            }

            s_pve_info.s_pve_info_data mapInfo = s_pve_info.GetDataById(mapDataId);
            // Each string holds one comma-separated entry per scene, e.g. goal "0,1" means
            // AllMonster in scene 0 and Boss in scene 1.
            goals = mapInfo.goal.Split(',');
            goalConditions = mapInfo.goalcondition.Split(',');
            switch (int.Parse(goals[0]))
            {
                case 0:
                    goalType = GoalTypeE.AllMonster;
                    break;
                case 1:
                    goalType = GoalTypeE.Boss;
                    break;
                case 2:
                    goalType = GoalTypeE.Guard;
                    break;
                case 3:
                    goalType = GoalTypeE.TimeUp;
                    break;
                case 4:
                    goalType = GoalTypeE.AllMonsterOrTimeUp;
                    break;
                case 5:
                    goalType = GoalTypeE.SpecialMonster;
                    break;
                case 6:
                    goalType = GoalTypeE.UnSpecialMonster;
                    break;
            }
            goalCondition = int.Parse(goalConditions[0]);

            map_type = mapInfo.type;
            map_id = mapInfo.id;
            
            curSceneIndex = 0;
            monsterId = 0;

            // mapLv picks the stat-multiplier table in RefreshActorGroup. The flag only chooses
            // the key for the saved map record: first scene id or map data id. With no record, or
            // outside challenge mode, the level is 1. In challenge mode a challegeLevel of 0 gives
            // 2 and any other value v gives v + 1, e.g. 0 → 2, 1 → 2, 4 → 5.
            if (PlatformDefine.oldmaplv)
            {
                SinglePVEUserData.MapInfo map = App.game.localUserData.SinglePveData.GetMapInfo(scenesId[0]);
                if (map == null)
                {
                    mapLv = 1;
                }
                else
                {
                    if (SinglePveMapMgr.Instance.IsChallenge)
                    {
                        if (App.game.localUserData.SinglePveData.GetMapInfo(scenesId[0]).challegeLevel == 0)
                        {
                            mapLv = App.game.localUserData.SinglePveData.GetMapInfo(scenesId[0]).challegeLevel + 2;
                        }
                        else
                        {
                            mapLv = App.game.localUserData.SinglePveData.GetMapInfo(scenesId[0]).challegeLevel + 1;
                        }
                    }
                    else
                    {
                        mapLv = 1;
                    }
                }
            }
            else
            {
                SinglePVEUserData.MapInfo map = App.game.localUserData.SinglePveData.GetMapInfo(mapDataId);
                if (map == null)
                {
                    mapLv = 1;
                }
                else
                {
                    if (SinglePveMapMgr.Instance.IsChallenge)
                    {
                        if (App.game.localUserData.SinglePveData.GetMapInfo(mapDataId).challegeLevel == 0)
                        {
                            mapLv = App.game.localUserData.SinglePveData.GetMapInfo(mapDataId).challegeLevel + 2;
                        }
                        else
                        {
                            mapLv = App.game.localUserData.SinglePveData.GetMapInfo(mapDataId).challegeLevel + 1;
                        }
                    }
                    else
                    {
                        mapLv = 1;
                    }
                }
            }
            simuActorData.Init();

            totalTime = mapInfo.limitedTime;
            twoStarTime = mapInfo.time01;
            threeStarTime = mapInfo.time02;

            needAddMapTime = false;
            mapTime = 0.0f;
            // The config value is read as milliseconds, e.g. "2000" gives a 2-second regen tick. A
            // result of 0 or less turns regen off in Update.
            recoverInterMpTime = int.Parse(SysDef.GetConfig("attribute_mana_regen_interval")) / 1000f;
            // Starting the countdown at a full interval puts the first regen tick one interval
            // after the clock starts.
            recoverMpTime = recoverInterMpTime;

            partnerId = 0;
        }

        /// <summary>
        /// Moves to the next scene. The clock stops until LoadingSceneSuccess restarts it, and the
        /// next scene's goal and condition are loaded. While the new index is inside sceneIds, a
        /// scene-switch response carrying the new scene id is fed to the local PVE handler.
        /// </summary>
        public void SceneSwitch()
        {
            needAddMapTime = false;
            
            curSceneIndex++;
            switch (int.Parse(goals[curSceneIndex]))
            {
                case 0:
                    goalType = GoalTypeE.AllMonster;
                    break;
                case 1:
                    goalType = GoalTypeE.Boss;
                    break;
                case 2:
                    goalType = GoalTypeE.Guard;
                    break;
                case 3:
                    goalType = GoalTypeE.TimeUp;
                    break;
                case 4:
                    goalType = GoalTypeE.AllMonsterOrTimeUp;
                    break;
                case 5:
                    goalType = GoalTypeE.SpecialMonster;
                    break;
                case 6:
                    goalType = GoalTypeE.UnSpecialMonster;
                    break;
            }
            goalCondition = int.Parse(goalConditions[curSceneIndex]);
            if (curSceneIndex < sceneIds.Count)
            {
                // The message is built as a server would send it and handed straight to the local
                // handler instead of going over the network.
                pve.SceneSwitchResponse msgStruct = new pve.SceneSwitchResponse();
                msgStruct.new_scene_id = sceneIds[curSceneIndex];
                byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
                NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Pve, (int)MsgID.SCENE_SWITCH), bytes);
                MsgPVE.ResponseSceneSwitch(netMsg);
            }
        }

        /// <summary>
        /// Called once a scene has loaded. Player data goes first, then this scene's spawn queues
        /// are rebuilt, then the game-start message is sent. The clock restarts only at the end, so
        /// no delayed spawn counts down and no map time passes during loading.
        /// </summary>
        public void LoadingSceneSuccess()
        {
            InitPlayerInfo();
            LoadGroupInfo();

            raid.GameStart msgStruct = new raid.GameStart();
            // For map id 1 both time fields stay at their defaults. Otherwise, e.g. totalTime 300
            // and mapTime 42.7 give spend_time 42 and escape_time 258.
            if ((int)((App.game.sceneMgr.State as PveSceneState).MapID) != 1)
            {
                msgStruct.escape_time = totalTime - (int)mapTime;
                msgStruct.spend_time = (int)mapTime;
            }
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Raid, (int)raid.MsgID.MSG_GAME_START), bytes);
            MsgScene.ResponseGameStart(netMsg);

            needAddMapTime = true;
        }

        /// <summary>
        /// Clears the previous scene's queues and goal count. It then sorts each NPC group of the
        /// current battle scene by its spawn condition: 0 to the delay queue, 1 to the death queue,
        /// 2 to the trigger queue, 3 as the gate group. Groups with any other condition are not
        /// queued. Goal monsters are counted into goalNum as it goes.
        /// </summary>
        public void LoadGroupInfo()
        {
            delayBornMonsterL.Clear();
            deadBornMonsterL.Clear();
            triggerBornMonsterL.Clear();
            gateBornMonsterL = -1;
            goalNum = 0;
            BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;
            s_npc_info.s_npc_info_data npcData = null;
            foreach (int item in state.npcGroupDic.Keys)
            {
                switch (state.npcGroupDic[item].condition)
                {
                    case 0:
                        DelayBornMonster delayBorn = new DelayBornMonster();
                        delayBorn.groupKeyId = item;
                        // 延迟0.5秒出生每个分组防止玩家走得太快没有加载完地图或怪物还是生在原来的位置
                        delayBorn.delayTime = state.npcGroupDic[item].conditionTimeout + item * 0.5f;
                        delayBornMonsterL.Add(delayBorn);
                        break;
                    case 1:
                        DelayBornMonster deadBorn = new DelayBornMonster();
                        deadBorn.groupKeyId = item;
                        deadBorn.delayTime = state.npcGroupDic[item].conditionTimeout;
                        deadBornMonsterL.Add(deadBorn);
                        break;
                    case 2:
                        DelayBornMonster triggerBorn = new DelayBornMonster();
                        triggerBorn.groupKeyId = item;
                        triggerBorn.delayTime = state.npcGroupDic[item].conditionTimeout;
                        triggerBornMonsterL.Add(triggerBorn);
                        break;
                    case 3:
                        // Only one gate group is kept; if several groups have condition 3, the
                        // last one enumerated replaces the others.
                        gateBornMonsterL = item;
                        break;
                }

                foreach (NPCPosition npc in state.npcGroupDic[item].npcs)
                {
                    // 计数指定类型怪物死亡数
                    if (goalType == GoalTypeE.SpecialMonster)
                    {
                        // For SpecialMonster, goalNum counts monster NPCs whose type differs from
                        // goalCondition; for UnSpecialMonster it counts those whose type equals
                        // it. OneActorDead counts down with the same tests. Only the first entry
                        // of each position's npcId list is looked at.
                        if (npc.npcType == (int)MapEditorSettings.NpcTypeE.Monster)
                        {
                            npcData = s_npc_info.GetDataById(npc.npcId[0]);
                            if (npcData.type != goalCondition)
                            {
                                goalNum++;
                            }
                        }
                    }
                    else if (goalType == GoalTypeE.UnSpecialMonster)
                    {
                        if (npc.npcType == (int)MapEditorSettings.NpcTypeE.Monster)
                        {
                            npcData = s_npc_info.GetDataById(npc.npcId[0]);
                            if (npcData.type == goalCondition)
                            {
                                goalNum++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the local player's setup message from user data and the map row, then feeds it to
        /// the local scene handler as a player-initialize response.
        /// </summary>
        private void InitPlayerInfo()
        {
            s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(mapDataId);
            
            raid.NewRoleInitialize msgStruct = new raid.NewRoleInitialize();
            raid.NewRoleInitialize.RoleInfo roleInfo = new raid.NewRoleInitialize.RoleInfo();
            roleInfo.role_id = App.game.localUserData.UserID;
            roleInfo.career = App.game.localUserData.Career;
            roleInfo.name = App.game.localUserData.Nickname;

            roleInfo.position = new lib.Position();
            // Position and rotation come from comma-separated per-scene lists picked by
            // curSceneIndex, e.g. startX "10,250" puts the player at x 250 in the second scene.
            roleInfo.position.x = int.Parse(pveData.startX.Split(',')[curSceneIndex]);
            roleInfo.position.y = int.Parse(pveData.startY.Split(',')[curSceneIndex]);
            roleInfo.position.z = int.Parse(pveData.startZ.Split(',')[curSceneIndex]);

            // The player takes side 1, the same side RefreshActorGroup gives to every NPC that is
            // not a monster.
            roleInfo.group = 1;

            roleInfo.rotation = new lib.Rotation();
            roleInfo.rotation.x = int.Parse(pveData.rotationX.Split(',')[curSceneIndex]);
            roleInfo.rotation.y = int.Parse(pveData.rotationY.Split(',')[curSceneIndex]);
            roleInfo.rotation.z = int.Parse(pveData.rotationZ.Split(',')[curSceneIndex]);
            roleInfo.rotation.w = int.Parse(pveData.rotationW.Split(',')[curSceneIndex]);
            
            roleInfo.equipment = new lib.EquipmentSummary();
            roleInfo.equipment.necklace = App.game.localUserData.necklace;
            roleInfo.equipment.head = App.game.localUserData.head;
            roleInfo.equipment.shoes = App.game.localUserData.shoes;
            roleInfo.equipment.ring = App.game.localUserData.ring;
            roleInfo.equipment.chest = App.game.localUserData.chest;
            roleInfo.equipment.weapon = App.game.localUserData.weapon;

            roleInfo.wing_id = App.game.localUserData.wingLv;
            // In the first scene the player and pets start at full HP and MP taken from their
            // attribute tables. In later scenes the current HP, MP and pet HP carry over, while
            // the maxima still come from the attributes.
            if (curSceneIndex == 0)
            {
                roleInfo.hp = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.HP];
                roleInfo.mp = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.MP];
                roleInfo.hp_max = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.HP];
                roleInfo.mp_max = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.MP];

                foreach (PetInfo pet in App.game.localUserData.actorData.petInfo.Values)
                {
                    raid.NewRoleInitialize.PetInfo petInfo = new raid.NewRoleInitialize.PetInfo();
                    // Pet actor id is the user id plus the pet id, e.g. user 1000 and pet 7 give
                    // 1007.
                    petInfo.id = App.game.localUserData.UserID + pet.PetId;
                    petInfo.pet_id = pet.PetId;
                    petInfo.hp = App.game.localUserData.petAttributeInfo[pet.PetId][SimuActorData.ActorAttributeInfo.HP];
                    petInfo.hp_max = App.game.localUserData.petAttributeInfo[pet.PetId][SimuActorData.ActorAttributeInfo.HP];
                    petInfo.rank = pet.PetStage;

                    roleInfo.pet_infos.Add(petInfo);
                }
            }
            else
            {
                roleInfo.hp = App.game.localUserData.actorData.HP;
                roleInfo.mp = App.game.localUserData.actorData.MP;
                roleInfo.hp_max = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.HP];
                roleInfo.mp_max = App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.MP];


                foreach (PetInfo pet in App.game.localUserData.actorData.petInfo.Values)
                {

                    raid.NewRoleInitialize.PetInfo petInfo = new raid.NewRoleInitialize.PetInfo();
                    petInfo.id = App.game.localUserData.UserID + pet.PetId;
                    petInfo.pet_id = pet.PetId;
                    petInfo.hp = pet.PetHp;
                    petInfo.hp_max = App.game.localUserData.petAttributeInfo[pet.PetId][SimuActorData.ActorAttributeInfo.HP];
                    petInfo.rank = pet.PetStage;
                    roleInfo.pet_infos.Add(petInfo);
                }
            }

            if (App.game.localUserData.actorData == null)
            {
                roleInfo.level = 1;
                roleInfo.vip = 0;
            }
            else
            {
                roleInfo.level = App.game.localUserData.Level;
                roleInfo.vip = App.game.localUserData.Vip;
            }
            roleInfo.title_id = App.game.localUserData.titleId;

            // -1 means the slot holds no fashion item, so only filled slots are listed.
            if (App.game.localUserData.fashionWeapon != -1)
            {
                roleInfo.fashion_list.Add(App.game.localUserData.fashionWeapon);
            }
            if (App.game.localUserData.fashionChest != -1)
            {
                roleInfo.fashion_list.Add(App.game.localUserData.fashionChest);
            }
            msgStruct.list.Add(roleInfo);

            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Raid, (int)raid.MsgID.MSG_PLAYER_INITIALIZE), bytes);
            MsgScene.ResponsePlayerInitialize(netMsg);
        }

        /// <summary>
        /// Per-frame tick. A pending leave runs first and ends the frame. Actor data and held
        /// skills tick whenever a map is active. The clock, delayed spawns and mana regen run only
        /// while the scene is live, no TaskTalk is open and the camera is not roaming; otherwise
        /// BattleTime is paused so battle time stops too.
        /// </summary>
        public void Update()
        {
            if (!isSingleMap)
            {
                return;
            }
            if (needLeaveRoom)
            {
                LeaveRoom();
                return;
            }
            simuActorData.Update();
            holdSkill.Update();
            if (needAddMapTime && null == TaskTalk.Instance && App.game.sceneMgr.sceneCamera.CameraState != SceneCamera.State.Roam)
            {
                // Walks the list backwards so RemoveAt only shifts entries that have already been
                // visited.
                for (int i = delayBornMonsterL.Count - 1; i > -1; i--)
                {
                    delayBornMonsterL[i].delayTime -= Time.deltaTime;
                    if (delayBornMonsterL[i].delayTime < 0)
                    {
                        // 执行重新加载NPC
                        RefreshActorGroup(delayBornMonsterL[i].groupKeyId);
                        //  移除该对象
                        delayBornMonsterL.RemoveAt(i);
                    }
                }

                if (null != BattleTime.Instance && BattleTime.Instance.Pause)
                {
                    BattleTime.Instance.Pause = false;
                }

                // Once mapTime passes totalTime, TimeUp and AllMonsterOrTimeUp count as a win and
                // every other goal as a loss. Finish clears needAddMapTime, so the check does not
                // repeat on later frames.
                mapTime += Time.deltaTime;
                if (mapTime > totalTime)
                {
                    if (goalType == GoalTypeE.TimeUp || goalType == GoalTypeE.AllMonsterOrTimeUp)
                    {
                        Finish(true);
                    }
                    else
                    {
                        Finish(false);
                    }
                }
                // Every recoverInterMpTime seconds this sends a persist-sync with 0 HP and the
                // player's ManaRecover attribute as MP. The countdown resets to the full interval,
                // so any overshoot is dropped.
                if (recoverInterMpTime > 0)
                {
                    recoverMpTime -= Time.deltaTime;
                    if (recoverMpTime < 0)
                    {
                        recoverMpTime = recoverInterMpTime;
                        SkillPersistSync(App.game.localUserData.UserID, 0, App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.ManaRecover]);
                    }
                }
            }
            else
            {
                if (null != BattleTime.Instance && !BattleTime.Instance.Pause)
                {
                    BattleTime.Instance.Pause = true;
                }
            }
        }

        /// <summary>
        /// 技能持续效果技能
        /// </summary>
        public void SkillPersistSync(long userId, int hp, int mp)
        {
            // Feeds the local player handler an HP and MP change for the given actor, as a server
            // message would; Update uses it for mana regen.
            raid.SkillPersistSync msgStruct = new raid.SkillPersistSync();
            msgStruct.actor = MsgPlayer.CreateActor(userId);
            msgStruct.hp_value = hp;
            msgStruct.mp_value = mp;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Raid, (int)MsgID.SKILL_PERSIST_SYNC), bytes);
            MsgPlayer.ResponseSkillPersistSync(netMsg);
        }

        /// <summary>
        /// Spawns one NPC group. It picks an NPC id per position by weight, works out the scaled HP
        /// and feeds the spawn list to the local handler. It then registers Monster and Partner
        /// actors with simuActorData and sets their hate. Outside a BattleSceneState it does
        /// nothing.
        /// </summary>
        public void RefreshActorGroup(int groupKeyId)
        {
            if (!(App.game.sceneMgr.State is BattleSceneState))
            {
                return;
            }
            
            NPCGroup group = (App.game.sceneMgr.State as BattleSceneState).npcGroupDic[groupKeyId];
            raid.RefreshActorGroup msgStruct = new raid.RefreshActorGroup();

            msgStruct.group_id = group.id;

            SimuActorData.SimuActorGroup simuActorGroup = new SimuActorData.SimuActorGroup();
            simuActorGroup.groupId = group.id;

            s_npc_info.s_npc_info_data npcData = null;

            for (int i = 0; i < group.npcs.Count; i++)
            {
                raid.RefreshActorGroup.Info info = new raid.RefreshActorGroup.Info();
                // Each NPC takes the next run-wide id, which later messages and the simulated
                // actor data use to identify it.
                monsterId++;
                info.id = monsterId;

                // Weighted pick: sum the weights, draw an int in [0, sum), then take the first
                // entry whose running total exceeds the draw. E.g. weights 30 and 70 with a draw
                // of 45 skip the first (30) and pick the second (100). If every weight is 0, no
                // entry qualifies and npc_id keeps its default.
                int rateSum = 0;
                for (int j = 0; j < group.npcs[i].npcRate.Count; j++)
                {
                    rateSum += group.npcs[i].npcRate[j];
                }
                int rate = UnityEngine.Random.Range(0, rateSum);

                rateSum = 0;
                for (int j = 0; j < group.npcs[i].npcRate.Count; j++)
                {
                    rateSum += group.npcs[i].npcRate[j];
                    if (rate < rateSum)
                    {
                        info.npc_id = group.npcs[i].npcId[j];
                        break;
                    }
                }
                info.position_id = group.npcs[i].positionId;
                // Monsters go on side 2 and everything else on side 1, the side InitPlayerInfo
                // gives the player.
                if (group.npcs[i].npcType == (int)MapEditorSettings.NpcTypeE.Monster)
                {
                    info.group = 2;
                }
                else
                {
                    info.group = 1;
                }
                npcData = s_npc_info.GetDataById(info.npc_id);
                if (npcData != null)
                {
                    // 如果属性记录表中配了相应怪物的属性记录则取数据库原始属性乘以记录的倍率写入HP
                    if (App.game.dataBaseMgr.npcMultipleD.ContainsKey(mapLv))
                    {
                        // The multiplier row is chosen by map level, then by NPC level minus one,
                        // e.g. base HP 1000 with a 1.5 multiplier gives 1500, truncated by the int
                        // cast. An NPC id with no data row spawns with 0 HP.
                        info.hp = (int)(npcData.hp*App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].hp);
                    }
                    else
                    {
                        info.hp = npcData.hp;
                    }
                }
                else
                {
                    info.hp = 0;
                }

                msgStruct.list.Add(info);

                // groupType is overwritten for each NPC, so after the loop it holds the last NPC's
                // type, and that decides below whether the group is registered.
                simuActorGroup.groupType = group.npcs[i].npcType;
                if (simuActorGroup.groupType == (int)MapEditorSettings.NpcTypeE.Monster || simuActorGroup.groupType == (int)MapEditorSettings.NpcTypeE.Partner)
                {
                    // Only Monster and Partner NPCs get simulated attributes. When a multiplier
                    // table exists for mapLv, each listed stat is scaled the same way as HP;
                    // otherwise the values set up by AddActor stand.
                    SimuActorData.ActorAttributeInfo attr = simuActorGroup.AddActor(info.id, info.npc_id, group.npcs[i].hateGroup, group.npcs[i].hateVal);

                    npcData = s_npc_info.GetDataById(info.npc_id);
                    if (npcData != null && App.game.dataBaseMgr.npcMultipleD.ContainsKey(mapLv))
                    {
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.HP] = (int)(npcData.hp * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].hp);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.Damage] = (int)(npcData.damage * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].damage);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.Armor] = (int)(npcData.armor * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].armor);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.Hit] = (int)(npcData.hit * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].hit);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.Dodge] = (int)(npcData.dodge * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].dodge);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.CriticalStrike] = (int)(npcData.criticalStrike * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].criticalStrike);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.Resilience] = (int)(npcData.resilience * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].resilience);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.MP] = (int)(npcData.mp * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].mp);
                        attr.attributeInfo[SimuActorData.ActorAttributeInfo.CriticalStrikeHurt] = (int)(npcData.criticalStrikeHurt * App.game.dataBaseMgr.npcMultipleD[mapLv][npcData.level - 1].criticalStrikeHurt);
                    }
                }

                // Under a Guard goal, partnerId ends up as the id of the last Partner spawned.
                if (simuActorGroup.groupType == (int)MapEditorSettings.NpcTypeE.Partner && goalType == GoalTypeE.Guard)
                {
                    partnerId = monsterId;
                }
            }

            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Raid, (int)MsgID.REFRESH_ACTOR_GROUP), bytes);
            MsgPlayer.ResponseRefreshActorGroup(netMsg);

            // After the spawn message has been handled, the group is added to simuActorData and
            // ChangeHate runs once for each new actor.
            if (simuActorGroup.groupType == (int)MapEditorSettings.NpcTypeE.Monster || simuActorGroup.groupType == (int)MapEditorSettings.NpcTypeE.Partner)
            {
                simuActorData.AddGroup(simuActorGroup);
                for (int i = 0; i < simuActorGroup.actorList.Count; i++)
                {
                    simuActorData.ChangeHate(simuActorGroup.actorList[i].id);
                }
            }
        }

        /// <summary>
        /// In one specific scene, trigger 2 opens a guide boss talk instead, until the guide's
        /// faceBossTalk flag is set. Otherwise each trigger-queued group whose conditionId equals
        /// triggerId either spawns now (delay of 0 or less) or moves to the delay queue. It also
        /// leaves the trigger queue, so each group fires once.
        /// </summary>
        public void CollisionTrigger(int triggerId)
        {
            if (App.game.sceneMgr.State.GetSceneName() == "obsidian_xinshouyindao" && !App.game.guideMgr.faceBossTalk && triggerId == 2)
            {
                App.game.guideMgr.createBossBornTalk(triggerId);
                return;
            }

            for (int i = triggerBornMonsterL.Count - 1; i > -1; i--)
            {
                if (triggerId == (App.game.sceneMgr.State as BattleSceneState).npcGroupDic[triggerBornMonsterL[i].groupKeyId].conditionId)
                {
                    if (triggerBornMonsterL[i].delayTime <= 0)
                    {
                        RefreshActorGroup(triggerBornMonsterL[i].groupKeyId);
                    }
                    else
                    {
                        DelayBornMonster delayBorn = new DelayBornMonster();
                        delayBorn.groupKeyId = triggerBornMonsterL[i].groupKeyId;
                        delayBorn.delayTime = triggerBornMonsterL[i].delayTime;
                        delayBornMonsterL.Add(delayBorn);
                    }
                    triggerBornMonsterL.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Each death-queued group whose conditionId equals the cleared group's id either spawns
        /// now (delay of 0 or less) or moves to the delay queue with its delay. It then leaves the
        /// death queue, so each group reacts once.
        /// </summary>
        public void GroupClear(int groupId)
        {
            for (int i = deadBornMonsterL.Count - 1; i > -1; i--)
            {
                if (groupId == (App.game.sceneMgr.State as BattleSceneState).npcGroupDic[deadBornMonsterL[i].groupKeyId].conditionId)
                {
                    if (deadBornMonsterL[i].delayTime <= 0)
                    {
                        RefreshActorGroup(deadBornMonsterL[i].groupKeyId);
                    }
                    else
                    {
                        DelayBornMonster delayBorn = new DelayBornMonster();
                        delayBorn.groupKeyId = deadBornMonsterL[i].groupKeyId;
                        delayBorn.delayTime = deadBornMonsterL[i].delayTime;
                        delayBornMonsterL.Add(delayBorn);
                    }
                    deadBornMonsterL.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns true when no Monster-type group is still waiting in the delay, trigger or death
        /// queue. It does not look at monsters already spawned, and groups of other types do not
        /// hold it back.
        /// </summary>
        private bool KillAllMosnter()
        {
            BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;
            for (int i = 0, count = delayBornMonsterL.Count; i < count; i++)
            {
                if (state.npcGroupDic[delayBornMonsterL[i].groupKeyId].type == (int)MapEditorSettings.TypeE.Monster)
                {
                    return false;
                }
            }
            for (int i = 0, count = triggerBornMonsterL.Count; i < count; i++)
            {
                if (state.npcGroupDic[triggerBornMonsterL[i].groupKeyId].type == (int)MapEditorSettings.TypeE.Monster)
                {
                    return false;
                }
            }
            for (int i = 0, count = deadBornMonsterL.Count; i < count; i++)
            {
                if (state.npcGroupDic[deadBornMonsterL[i].groupKeyId].type == (int)MapEditorSettings.TypeE.Monster)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// In a non-final scene, once no monster group is pending, this spawns the gate group once.
        /// In the final scene, once no monster group is pending, AllMonster and AllMonsterOrTimeUp
        /// goals win. A Guard goal wins only while the NPC with client id goalCondition still has
        /// more than 0 HP. Other goals ignore this call.
        /// </summary>
        public void AllMonsterDead()
        {
            if (curSceneIndex < sceneIds.Count - 1)
            {
                if (KillAllMosnter() && gateBornMonsterL != -1)
                {
                    RefreshActorGroup(gateBornMonsterL);
                    gateBornMonsterL = -1;
                }
            }
            else
            {
                if (KillAllMosnter())
                {
                    if (goalType == GoalTypeE.AllMonster || goalType == GoalTypeE.AllMonsterOrTimeUp)
                    {
                        Finish(true);
                    }
                    else if (goalType == GoalTypeE.Guard)
                    {
                        // 检查怪物是否已死,死了则不通关
                        PlayerObject player = ObjectContainer.GetPlayerObjectByClientId(goalCondition);
                        int HP = (int)player.actorData.HP;
                        if (HP > 0)
                        {
                            int tempHp = 0;
                            for (int i = simuActorData.simuActorGroupL.Count - 1; i > -1; i--)
                            {
                                for (int j = simuActorData.simuActorGroupL[i].actorList.Count - 1; j > -1; j--)
                                {
                                    if (player.actorData.serverId == simuActorData.simuActorGroupL[i].actorList[j].id)
                                    {
                                        tempHp = simuActorData.simuActorGroupL[i].actorList[j].attributeInfo[SimuActorData.ActorAttributeInfo.HP];
                                        break;
                                    }
                                }
                                if (tempHp != 0)
                                {
                                    break;
                                }
                            }

                            Finish(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles one actor's death. The dead NPC's client id is stored first, so Finish can point
        /// the death camera at it; actors whose npcType is NetType.None stop there.
        /// </summary>
        public void OneActorDead(long id)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(id);

            PveSceneState scene = App.game.sceneMgr.State as PveSceneState;
            scene.clientDeadRoamNpcId = player.actorData.clientId;
            int hp = 0;

            if (player.actorData.npcType == (int)NetType.None)
            {
                return;
            }

            // Each death matching the goal test lowers goalNum. At 0 or below, a non-final scene
            // spawns its gate group if no monster group is pending, and the final scene is won.
            if (goalType == GoalTypeE.SpecialMonster)
            {
                if (player.actorData.npcType != goalCondition)
                {
                    goalNum -= 1;
                }

                if (goalNum <= 0)
                {
                    if (curSceneIndex < sceneIds.Count - 1)
                    {
                        if (KillAllMosnter() && gateBornMonsterL != -1)
                        {
                            RefreshActorGroup(gateBornMonsterL);
                            gateBornMonsterL = -1;
                        }
                    }
                    else
                    {
                        Finish(true);
                    }
                }

            }
            else if (goalType == GoalTypeE.UnSpecialMonster)
            {
                if (player.actorData.npcType == goalCondition)
                {
                    goalNum -= 1;
                }

                if (goalNum <= 0)
                {
                    if (curSceneIndex < sceneIds.Count - 1)
                    {
                        if (KillAllMosnter() && gateBornMonsterL != -1)
                        {
                            RefreshActorGroup(gateBornMonsterL);
                            gateBornMonsterL = -1;
                        }
                    }
                    else
                    {
                        Finish(true);
                    }
                }
            }
            else
            {
                // For the remaining goals, the NPC with client id goalCondition is the boss or the
                // guarded partner.
                PlayerObject partner = ObjectContainer.GetPlayerObjectByClientId(goalCondition);

                // 遗产关卡,根据死亡怪物特殊表现类型,添加遗产掉落数量
                if (map_type == (int)MapEditorSettings.TypeE.LegacyGuard || 
                    map_type == (int)MapEditorSettings.TypeE.LegacyChallenge)
                {
                    var currNpc = s_npc_info.GetDataById(player.actorData.clientId);
                    if (player.actorData.objectType == (int)lib.ActorType.Monster
                        && currNpc != null)
                    {
                        if (map_type == (int)MapEditorSettings.TypeE.LegacyGuard
                            && currNpc.special_type == (int)MapEditorSettings.LegacyNpcTypeE.guard)
                        {
                            // With int bounds Random.Range excludes the upper bound, so each
                            // matching kill adds 2 to 5 to drop_num.
                            drop_num += UnityEngine.Random.Range(2, 6);
                        }
                        else if (map_type == (int)MapEditorSettings.TypeE.LegacyChallenge
                            && currNpc.special_type == (int)MapEditorSettings.LegacyNpcTypeE.challenge)
                        {
                            drop_num += UnityEngine.Random.Range(2, 6);
                        }
                    }
                }

                // The death of that NPC wins a Boss goal and loses a Guard goal; other goals are
                // not decided here.
                if (partner != null && partner.actorData != null && partner.actorData.serverId == id)
                {
                    if (goalType == GoalTypeE.Boss)
                    {
                        Finish(true);
                    }
                    else if (goalType == GoalTypeE.Guard)
                    {
                        Finish(false);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the map: marks it finished and stops the clock, then feeds the result to the local
        /// PVE handler. A loss sets Star to 0 and plays a career voice line from a fixed sound row.
        /// A win hides the boss HP bar, turns the death camera on the last dead NPC (or the local
        /// player if none is found) and plays a voice line picked by remaining HP.
        /// </summary>
        public void Finish(bool isWin)
        {
            isFinish = true;
            needAddMapTime = false;
            if (!isWin)
            {
                Star = 0;
                // 根据成功和失败播放语音
                if (App.game.sceneMgr.State is PveSceneState)
                {
                    s_menu_playersound_info.s_menu_playersound_info_data menuSound = s_menu_playersound_info.GetDataById(13);

                    string strSoundPath = string.Empty;
                    // A career not listed here leaves the sound path empty.
                    switch (App.game.localUserData.Career)
                    {
                        case (int)MapEditorSettings.CareerTpyeE.SwordsMan:
                            strSoundPath = menuSound.houzi;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Mage:
                            strSoundPath = menuSound.yaohu;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Hunter:
                            strSoundPath = menuSound.yutu;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Knight:
                            strSoundPath = menuSound.kuangniu;
                            break;
                    }
                    App.game.sceneMgr.soundManager.PlaySoundbychance(strSoundPath, menuSound.jilv, false);
                }
            }
            else
            {
                // 复位boss血条位置
                if (ActivityMainUI.instance != null)
                    ActivityMainUI.instance.BossHp.redbar.gameObject.transform.localScale = Vector3.zero;

                PveSceneState scene = App.game.sceneMgr.State as PveSceneState;
                PlayerObject player = ObjectContainer.GetPlayerObjectByClientId(scene.clientDeadRoamNpcId);
                if (player == null)
                {
                    player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                }
                PlayerObject localPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                App.game.sceneMgr.sceneCamera.DeadCamera(player.actorData.serverId);

                // 根据成功和失败播放语音
                if (App.game.sceneMgr.State is PveSceneState)
                {
                    // The HP ratio picks the sound row, e.g. 450 of 1000 gives 0.45, which falls
                    // in the 30–70% band. A ratio of 0.3 or less, or one outside every band, keeps
                    // the under-30% row.
                    float tmpHp = localPlayer.actorData.HP*1.0f/localPlayer.actorData.HPMAX;
                    int tempType = (int)MapEditorSettings.MenuPlayerSoundTypeE.HpInferior30Persent;
                    if (tmpHp <= 0.3f)
                    {
                        tempType = (int)MapEditorSettings.MenuPlayerSoundTypeE.HpInferior30Persent;
                    }
                    else if (tmpHp> 0.3 && tmpHp <= 0.7f)
                    {
                        tempType = (int)MapEditorSettings.MenuPlayerSoundTypeE.Hp30To70Persent;
                    }
                    else if (tmpHp > 0.7f && tmpHp <= 1)
                    {
                        tempType = (int)MapEditorSettings.MenuPlayerSoundTypeE.Hp70To100Persent;
                    }

                    s_menu_playersound_info.s_menu_playersound_info_data menuSound = s_menu_playersound_info.GetDataById(tempType);

                    string strSoundPath = string.Empty;
                    switch (App.game.localUserData.Career)
                    {
                        case (int)MapEditorSettings.CareerTpyeE.SwordsMan:
                            strSoundPath = menuSound.houzi;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Mage:
                            strSoundPath = menuSound.yaohu;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Hunter:
                            strSoundPath = menuSound.yutu;
                            break;
                        case (int)MapEditorSettings.CareerTpyeE.Knight:
                            strSoundPath = menuSound.kuangniu;
                            break;
                    }
                    App.game.sceneMgr.soundManager.PlaySoundbychance(strSoundPath, menuSound.jilv, false);
                }
            }

            pve.FinishResponse msgStruct = new pve.FinishResponse();
            msgStruct.win = isWin;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Pve, (int)MsgID.FINISH), bytes);
            MsgPVE.ResponseFinish(netMsg);
        }

        /// <summary>
        /// Stops Update and the clock without sending a leave message.
        /// </summary>
        public void CloseMap()
        {
            needAddMapTime = false;
            isSingleMap = false;
        }

        /// <summary>
        /// Defers LeaveRoom to the next Update by setting a flag.
        /// </summary>
        public void SendLevelRoom()
        {
            needLeaveRoom = true;
        }
        /// <summary>
        /// Stops the clock, clears the pending flag and feeds a leave-room response to the local
        /// handler. It then ends the single-map run, so Update returns at once until the next Init.
        /// </summary>
        public void LeaveRoom()
        {
            needAddMapTime = false;
            needLeaveRoom = false;
            pve.LeaveRoomResponse msgStruct = new pve.LeaveRoomResponse();
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Pve, (int)MsgID.LEAVE_ROOM), bytes);
            MsgPVE.ResponseLeaveRoom(netMsg);

            isSingleMap = false;
        }

        public void ChangeTarget(long monsterId, long targetId)
        {
            // Reports a monster's new target to the local PVE handler in the form a server message
            // would take.
            pve.ChangeTarget msgStruct = new pve.ChangeTarget();
            msgStruct.monster_id = monsterId;
            msgStruct.target_role_id = targetId;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(msgStruct);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice((int)MsgSubAction.Pve, (int)MsgID.CHANGE_TARGET), bytes);
            MsgPVE.ResponseChangeTarget(netMsg);
        }

        public void MonsterTrigger(long monsterId, long targetId)
        {
            // Hate changes are passed to simuActorData here; no message is built in this class.
            simuActorData.SendChangeHate(monsterId, targetId);
        }

        public void Shutdown()
        {

        }

        public void Pause(bool flag)
        {

        }

    }
}
