/*
 * Handles the client side of combat and movement messages. Send methods turn Unity positions,
 * rotations and ids into protobuf messages for App.game.netMgr. Response methods deserialize
 * server replies and broadcasts and apply them to the PlayerObjects held in ObjectContainer.
 * Coordinates travel as integers scaled by 100 through the Trans helpers, and the CreateActor
 * overloads label each id as PLAYER, AIPLAYER or PET. Hits are not sent one at a time:
 * SendAttackHurt queues them into two static lists through AddDamage, and Update later flushes
 * those lists either to the local single-player PVE simulation or, on a throttle, to the network.
 * In single-player PVE the movement Send methods return without sending anything, and the skill
 * Send methods drive the local simulation instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Every member is static, so the queued hit lists, the flush countdown and the latency
    /// timestamps are one shared set for all callers for as long as the process runs.
    /// </summary>
    class MsgPlayer
    {

        /// <summary>
        /// Time.time of the latest skill send, whether it went to the network or to the local
        /// simulation. ResponsePlayerSkill subtracts it from the arrival time to build its
        /// Log.Instance.attackRecord sample.
        /// </summary>
        static public float sendAttakTime = 0;
        /// <summary>
        /// Time.time of the latest damage send, used by ResponsePlayerDamage for
        /// Log.Instance.damageRecord. Only one value is kept, so each reply is timed against the
        /// most recent send, whichever message it answers.
        /// </summary>
        static public float sendDamageTime = 0;

        /// <summary>
        /// Hits that carry a rotation and are waiting to be sent. There is one HurtInfo per
        /// distinct attacker, skill and exact rotation, and each holds every defender reported
        /// under that key since the last flush.
        /// </summary>
        static public List<HurtInfo> HurtActorRotationList = new List<HurtInfo>();
        /// <summary>
        /// Countdown in seconds to the next network flush. Because it starts at 0, the first Update
        /// outside single-player PVE flushes at once and then reloads the countdown.
        /// </summary>
        static public float sendDamageListTime = 0f;
        /// <summary>
        /// Reload value for the countdown, which limits network flushes to about ten per second
        /// however often Update runs.
        /// </summary>
        static public float sendDamageListInterTime = 0.1f;
        /// <summary>
        /// Hits without a rotation that are waiting to be sent, grouped by attacker id, attacker
        /// type and skill id only.
        /// </summary>
        static public List<HurtInfo> HurtActorList = new List<HurtInfo>();
        #region DEBUG

        /// <summary>
        /// Searches the list for an entry whose attacker id and type, skill and all four rotation
        /// components match by exact float equality. A hit with the same attacker and skill but a
        /// rotation that differs in any component starts a new entry. The defender is appended to
        /// the matching entry, and there is no duplicate check, so reporting the same target twice
        /// gives two defenders in the message.
        /// </summary>
        static public void AddDamage( lib.Actor attacker, lib.Actor actor,int SkillID, Quaternion rotation)
        {
            // Declared outside the loop so that, after the loop, i equals Count exactly when no
            // entry matched and nothing broke out early.
            int i = 0;
            for (; i < HurtActorRotationList.Count; i++)
            {
                if (HurtActorRotationList[i].attacker.id == attacker.id
                && HurtActorRotationList[i].attacker.type == attacker.type
                && HurtActorRotationList[i].skillId == SkillID
                && HurtActorRotationList[i].rotation.x == rotation.x
                && HurtActorRotationList[i].rotation.y == rotation.y
                && HurtActorRotationList[i].rotation.z == rotation.z
                && HurtActorRotationList[i].rotation.w == rotation.w)
                {
                    // Stores a new lib.Actor that holds only the id and type, not the caller's
                    // object. Later changes to the caller's actor therefore cannot alter the
                    // queued hit.
                    lib.Actor tempActor = new lib.Actor();
                    tempActor.id = actor.id;
                    tempActor.type = actor.type;
                    HurtActorRotationList[i].defensers.Add(tempActor);
                    break;
                }
            }

            // No entry matched, which includes an empty list, so a new HurtInfo is built with this
            // defender as its first member. Example: attacker 7 hits targets 11 and then 12 with
            // skill 100 and the same rotation; the result is one entry whose defensers are 11 and
            // 12.
            if (i == HurtActorRotationList.Count)
            {
                HurtInfo hurtInfo = new HurtInfo();
                hurtInfo.attacker.id = attacker.id;
                hurtInfo.attacker.type = attacker.type;
                hurtInfo.skillId = SkillID;
                hurtInfo.rotation = rotation;
                lib.Actor tempActor = new lib.Actor();
                tempActor.id = actor.id;
                tempActor.type = actor.type;
                hurtInfo.defensers.Add(tempActor);
                HurtActorRotationList.Add(hurtInfo);
            }
        }
        /// <summary>
        /// Uses the same grouping as the rotation overload but keys only on attacker id, attacker
        /// type and skill id, and feeds HurtActorList. All targets hit by one skill between two
        /// flushes therefore end up in a single AttackHurt message.
        /// </summary>
        static public void AddDamage(lib.Actor attacker, lib.Actor actor,int SkillID)
        {
            int i = 0;
            for (; i < HurtActorList.Count; i++)
            {
                if (HurtActorList[i].attacker.id == attacker.id
                && HurtActorList[i].attacker.type == attacker.type
                && HurtActorList[i].skillId == SkillID)
                {
                    lib.Actor tempActor = new lib.Actor();
                    tempActor.id = actor.id;
                    tempActor.type = actor.type;
                    HurtActorList[i].defensers.Add(tempActor);
                    break;
                }
            }

            // Reached with i equal to Count when the loop found no entry, including when the list
            // is empty. The new entry starts with this defender.
            if (i == HurtActorList.Count)
            {
                HurtInfo hurtInfo = new HurtInfo();
                hurtInfo.attacker.id = attacker.id;
                hurtInfo.attacker.type = attacker.type;
                hurtInfo.skillId = SkillID;
                lib.Actor tempActor = new lib.Actor();
                tempActor.id = actor.id;
                tempActor.type = actor.type;
                hurtInfo.defensers.Add(tempActor);
                HurtActorList.Add(hurtInfo);
            }
        }
        /// <summary>
        /// Flushes both pending-hit lists, making one downstream call per entry. Each list is
        /// cleared only after all of its entries have been handed on, so queued hits are dropped
        /// only by ClearSendDamage. Hits leave the client only when this method is called, so it
        /// has to be called regularly.
        /// </summary>
        static public void Update()
        {
            // In single-player PVE every call flushes immediately with no throttle. Entries from
            // both lists go to the simulation's PlayerDamage, which takes attacker, defenders and
            // skill.
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                if (HurtActorList.Count > 0)
                {
                    for (int i = 0; i < HurtActorList.Count; i++)
                    {
                        App.game.simulationMgr.SinglePveDataIns.simuActorData.PlayerDamage(HurtActorList[i].attacker, HurtActorList[i].defensers, HurtActorList[i].skillId);
                    }
                    HurtActorList.Clear();
                }

                if (HurtActorRotationList.Count > 0)
                {
                    for (int i = 0; i < HurtActorRotationList.Count; i++)
                    {
                        App.game.simulationMgr.SinglePveDataIns.simuActorData.PlayerDamage(HurtActorRotationList[i].attacker, HurtActorRotationList[i].defensers, HurtActorRotationList[i].skillId);
                    }
                    HurtActorRotationList.Clear();
                }
            }
            else
            {
                // On the network path the countdown shrinks by the frame time. The lists are
                // flushed only when it drops below zero, and then it is reloaded to 0.1 s. At 60
                // fps, with deltaTime about 0.0167, a reload runs out after about six or seven
                // frames, so hits queued during those frames leave together.
                sendDamageListTime -= UnityEngine.Time.deltaTime;
                if (sendDamageListTime < 0)
                {
                    sendDamageListTime = sendDamageListInterTime;
                    if (HurtActorList.Count > 0)
                    {
                        for (int i = 0; i < HurtActorList.Count; i++)
                        {
                            // Entries without a rotation go through the three-argument
                            // SendPlayerDamage, giving one AttackHurt message per attacker and
                            // skill group.
                            SendPlayerDamage(HurtActorList[i].attacker, HurtActorList[i].defensers, HurtActorList[i].skillId);
                        }
                        HurtActorList.Clear();
                    }

                    if (HurtActorRotationList.Count > 0)
                    {
                        for (int i = 0; i < HurtActorRotationList.Count; i++)
                        {
                            // Entries with a rotation use the overload that also writes the
                            // rotation, scaled by 100, into the message.
                            SendPlayerDamage(HurtActorRotationList[i].attacker, HurtActorRotationList[i].defensers, HurtActorRotationList[i].skillId, HurtActorRotationList[i].rotation);
                        }
                        HurtActorRotationList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Discards every queued hit in both lists without sending it. The flush countdown is left
        /// unchanged.
        /// </summary>
        static public void ClearSendDamage()
        {
            HurtActorList.Clear();
            HurtActorRotationList.Clear();
        }
        /// <summary>
        /// Returns true only when the current scene state is a PveSceneState with isSingle set. The
        /// Send methods that call it return early in that case, so they produce no network traffic.
        /// </summary>
        static public bool IsSingleMode()
        {
            if (App.game.sceneMgr.State is PveSceneState)
            {
                PveSceneState sceneState = App.game.sceneMgr.State as PveSceneState;
                if (sceneState.isSingle)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        // trans tools
        static public lib.Position TransToPosition(Vector3 pos)
        {
            // Scales meters by 100, and the int cast truncates toward zero. Example: (1.234, 0,
            // -5.678) becomes x 123 and z -567, and y is not written because it is exactly 0.
            lib.Position p = new lib.Position();

            p.x = (int)(pos.x * 100);
            if (pos.y != 0)
                p.y = (int)(pos.y * 100);
            p.z = (int)(pos.z * 100);
            return p;
        }
        static public Vector3 TransToVictor3(lib.Position pos)
        {
            Vector3 p = new Vector3();

            // Reverses TransToPosition by dividing by 100, so x 123 becomes 1.23. y stays 0 unless
            // SysUtil.HasValue accepts pos.y; when it does, 0.2 is added, so y 50 decodes to 0.7
            // rather than 0.5.
            p.x = pos.x / 100f;
            p.y = 0;
            if (SysUtil.HasValue(pos.y))
            {
                p.y = pos.y / 100f + 0.2f;
            }

            p.z = pos.z / 100f;

            return p;
        }
        static public lib.Rotation TransToRoation(Quaternion pos)
        {
            lib.Rotation q = new lib.Rotation();
            // Scales and truncates each component the same way as positions, keeping two decimals,
            // so 0.7071 is sent as 70.
            q.x = (int)(pos.x * 100);
            q.y = (int)(pos.y * 100);
            q.z = (int)(pos.z * 100);
            q.w = (int)(pos.w * 100);

            return q;
        }
        static public Quaternion TransToQuaternion(lib.Rotation pos)
        {
            Quaternion q = new Quaternion();

            // Divides each component by 100 without normalising. A rotation sent as (0, 0.7071, 0,
            // 0.7071) arrives as (0, 0.70, 0, 0.70), slightly shorter than unit length.
            q.x = pos.x / 100f;
            q.y = pos.y / 100f;
            q.z = pos.z / 100f;
            q.w = pos.w / 100f;

            return q;
        }
        /// <summary>
        /// Labels a user id from the local object. An object with an aiMgr and a positive masterId
        /// is a PET. One without a master is PLAYER when aiMgr.IsSimulated is true and AIPLAYER
        /// otherwise. An unknown id, or an object without an aiMgr, falls back to PLAYER. In every
        /// branch the id is passed through unchanged.
        /// </summary>
        static public lib.Actor CreateActor(long userId)
        {
            lib.Actor actor = new lib.Actor();

            PlayerObject obj = ObjectContainer.GetPlayerObject(userId);
            if (obj != null && obj.aiMgr != null)
            {
                if (obj.actorData.masterId > 0)
                {
                    actor.id = userId;
                    actor.type = lib.Actor.Type.PET;
                }
                else
                {
                    if (obj.aiMgr.IsSimulated)
                    {
                        actor.id = userId;
                        actor.type = lib.Actor.Type.PLAYER;
                    }
                    else
                    {
                        actor.id = userId;
                        actor.type = lib.Actor.Type.AIPLAYER;
                    }
                }
            }
            else
            {
                actor.id = userId;
                actor.type = lib.Actor.Type.PLAYER;
            }
            return actor;
        }

        /// <summary>
        /// Labels an id from the id alone. A negative id marks a pet and is negated, so -42 gives
        /// id 42 of type PET. Otherwise ObjectContainer.GetObjectType decides: 2 gives AIPLAYER and
        /// 1 gives PLAYER, and any other result leaves type unassigned here.
        /// </summary>
        static public lib.Actor CreateActor(long userid, lib.ActorType type)
        {
            lib.Actor actor = new lib.Actor();
            if (userid < 0)
            {
                actor.id = -userid;
                actor.type = lib.Actor.Type.PET;
            }
            else
            {
                actor.id = userid;
                int etype = ObjectContainer.GetObjectType(userid);
                if (etype == 2)
                {
                    actor.type = lib.Actor.Type.AIPLAYER;
                }
                else if(etype == 1)
                {
                    actor.type = lib.Actor.Type.PLAYER;
                }
            }

            return actor;
        }

        //***********************************************************
        // exit  , method 1 , ext 11
        //***********************************************************

        static public void ResponsePlayerExit(NetMsg msg)
        {
            // The exit message names the departing role, and cleanup runs whether or not a local
            // object exists for it.
            raid.RoleExit roleExit = msg.Value.DeserializeProtobuf<raid.RoleExit>();
            var player = ObjectContainer.GetPlayerObject(roleExit.role_id);
            if (player != null)
            {
                // Companion objects are removed before their owner, since their server ids come
                // from the owner's actorData: every pet in petInfo, then the follow pet and the
                // follow sprite when present. If the owner is unknown locally, only its own id is
                // removed below.
                if (player.actorData.petInfo.Count > 0)
                {
                    foreach (PetInfo pInfo in player.actorData.petInfo.Values)
                    {
                        ObjectContainer.RemovePlayerObject(pInfo.PetServerId);
                    }
                }
                if (player.actorData.followPet != null)
                {
                    ObjectContainer.RemovePlayerObject(player.actorData.followPet.PetServerId);
                }
                if (player.actorData.followSprite != null)
                {
                    ObjectContainer.RemovePlayerObject(player.actorData.followSprite.PetServerId);
                }
            }
                
            // Removal by role id happens even when no object was found. The counterpart manager
            // and, when it exists, the team member frame are then told about the departure.
            ObjectContainer.RemovePlayerObject(roleExit.role_id);

            CounterpartMgr.Instance.arroundPlayerLeave(roleExit.role_id);

            Debuger.Log("ResponsePlayerExit : " + roleExit.role_id);
            if (TeamMembersFrame.Instance != null)
            {
                TeamMembersFrame.Instance.RemoveMember(roleExit.role_id);
            }

            // Clears the portal door owned by the departing role. The loop breaks after the first
            // door whose masterID matches, so only that door is cleared.
            foreach (PortalDoorInfo portalDoorInfo in PortalMgr.Instance.doors)
            {
                if (portalDoorInfo.masterID == roleExit.role_id)
                {
                    PortalMgr.Instance.clearTargetDoor(portalDoorInfo.masterID);
                    break;
                }
            }
        }


        //***********************************************************
        // repair  , method 1 , ext 5
        //***********************************************************
        static public void SendRepairPosition(long UserID, Vector3 currentPosition, Quaternion currentRotation, bool isbroadcast = false)
        {
            // In single-player PVE the call returns at once and no repair message is built.
            if (IsSingleMode())
            {
                return;
            }

            raid.Repair repair = new raid.Repair();
            repair.actor = MsgPlayer.CreateActor(UserID);
            repair.is_broadcast = isbroadcast;
            // The timestamp is the local tick count plus localUserData.ServerTime. Stop, attack,
            // damage and hold-release messages use the same formula, so all of them share one time
            // base.
            repair.timestamp = Timer.NowTicks() +  App.game.localUserData.ServerTime;
            repair.rotation = MsgPlayer.TransToRoation(currentRotation);
            repair.position = MsgPlayer.TransToPosition(currentPosition);
            byte[] data = repair.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(5), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponseRepairPosition(NetMsg msg)
        {
            raid.Repair repair = msg.Value.DeserializeProtobuf<raid.Repair>();
            // The server's echo of the local user's own repair is ignored, so the local pose is
            // not overwritten by its own report.
            if (repair.actor.id == App.game.localUserData.UserID)
                return;

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(repair.actor.id);
            if (playerObject == null)
                return;

            // Applies the pose directly, with the rotation going into moveRoat and the position
            // through the Position setter. There is no ActorAction call, unlike move and stop
            // handling.
            playerObject.actorData.moveRoat = TransToQuaternion(repair.rotation);
            playerObject.Position = TransToVictor3(repair.position);
        }
        //***********************************************************
        // move  , method 1 , ext 3
        //***********************************************************
        static public void SendPlayerMove(long UserID, Vector3 currentPosition, bool isNav = false)
        {
            if (IsSingleMode())
            {
                return;
            }

            // Only the destination is set on the Move message; it carries no actor or timestamp
            // from this side. is_nav is set only when true and keeps its default otherwise.
            raid.Move move = new raid.Move();
            move.current_position = TransToPosition(currentPosition);
            if (isNav)
            {
                move.is_nav = true;
            }
            byte[] data = move.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(3), data);

            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponsePlayerMove(NetMsg msg)
        {
            raid.Move move = msg.Value.DeserializeProtobuf<raid.Move>();
            Vector3 pos = TransToVictor3(move.current_position);

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(move.actor.id);
            if (playerObject == null)
                return;

            // Navigation moves and plain moves both go through ActorAction.Move, with the two
            // flags swapped: false then true for is_nav, true then false otherwise.
            if (move.is_nav)
            {
                ActorAction.Move(move.actor.id, pos, false, true);
            }
            else
            {
                ActorAction.Move(move.actor.id, pos, true, false);
            }
        }

        //***********************************************************
        // stop  , method 1 , ext 4
        //***********************************************************
        static public void SendPlayerStop(long UserID, Vector3 currentPosition, Quaternion currentRotation)
        {
            if (IsSingleMode())
            {
                return;
            }

            // Unlike a move, a stop carries the actor, a timestamp and the exact final pose.
            raid.Stop stop = new raid.Stop();
            stop.actor = MsgPlayer.CreateActor(UserID);
            stop.timestamp =  Timer.NowTicks() +  App.game.localUserData.ServerTime;
            stop.rotation = MsgPlayer.TransToRoation(currentRotation);
            stop.position = MsgPlayer.TransToPosition(currentPosition);
            byte[] data = stop.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(4), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponsePlayerStop(NetMsg msg)
        {
            raid.Stop stop = msg.Value.DeserializeProtobuf<raid.Stop>();

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(stop.actor.id);
            if (playerObject == null)
                return;
            int state = playerObject.GetCurrentStateId();

            // A stop acts only when the actor is in the move or navigation state. In any other
            // state, such as an attack, the message is dropped so it cannot cut that state short.
            if (state == StateId.move || state == StateId.navigation)
            {
                ActorAction.StopMove(stop.actor.id, TransToVictor3(stop.position), TransToQuaternion(stop.rotation));
            }

        }

        //***********************************************************
        // move  , method 1 , ext 22
        //***********************************************************
        static public void SendAttackMove(long UserID, Vector3 currentPos)
        {
            if (IsSingleMode())
            {
                return;
            }
            // Only the position goes out. On receipt it is decoded and handed to
            // PlayerObject.SetAttackMove.
            raid.AttackMove move = new raid.AttackMove();
            move.current_position = TransToPosition(currentPos);
            byte[] data = move.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(22), data);

            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponseAttackMove(NetMsg msg)
        {
            raid.AttackMove move = msg.Value.DeserializeProtobuf<raid.AttackMove>();
            Vector3 pos = TransToVictor3(move.current_position);

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(move.actor.id);
            if (playerObject == null)
                return;

            playerObject.SetAttackMove(pos);
        }


        //***********************************************************
        // stop attack move  , method 1 , ext 23
        //***********************************************************
        static public void SendAttackStopMove(long UserID, Vector3 currentPosition)
        {
            if (IsSingleMode())
            {
                return;
            }
            // The stop message is sent with no fields set on this side. The receiver calls
            // StopAttackMove on the actor named in the message.
            raid.AttackMoveStop close = new raid.AttackMoveStop();
            byte[] data = close.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(23), data);

            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponseAttackStopMove(NetMsg msg)
        {
            raid.AttackMoveStop move = msg.Value.DeserializeProtobuf<raid.AttackMoveStop>();

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(move.actor.id);
            if (playerObject == null)
                return;

            playerObject.StopAttackMove();
        }

        //***********************************************************
        // attack  , method 1 , ext 7
        //***********************************************************
        static public void SendPlayerSkill(long attackId, int skillId, long targetId, Quaternion rotation, Vector3 position)
        {
            // In single-player PVE the local simulation runs the skill. sendAttakTime is still
            // stamped, so a latency sample is taken in the same way on both paths.
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.simuActorData.PlayerSkill(attackId, skillId, targetId);
                sendAttakTime = UnityEngine.Time.time;
                return;
            }

            Debuger.Log("SendPlayerSkill (2)" + attackId + " , " + skillId + " , " + targetId);

            raid.Attack attack = new raid.Attack();
            attack.actor = MsgPlayer.CreateActor(attackId);
            attack.skill_id = skillId;
            // A targetId of -1 leaves target_id unset. ResponsePlayerSkill later checks target_id
            // with SysUtil.HasValue to choose between the targeted and the positional AddSkill.
            if (targetId != -1)
            {
                attack.target_id = targetId;
            }
            attack.timestamp =  Timer.NowTicks() +  App.game.localUserData.ServerTime;
            // A pet's attack is sent without a pose. The PET label comes from CreateActor, so it
            // depends on the local object having a positive masterId.
            if (attack.actor.type != lib.Actor.Type.PET)
            {
                attack.rotation = MsgPlayer.TransToRoation(rotation);
                attack.position = MsgPlayer.TransToPosition(position);
            }
            byte[] data = attack.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(7), data);
            App.game.netMgr.SendMsg(netMsg);

            sendAttakTime = UnityEngine.Time.time;
        }

        static public void ResponsePlayerSkill(NetMsg msg)
        {
            // Takes a round-trip sample as the time since the latest SendPlayerSkill and folds it
            // into attackRecord. Example: a send at 12.40 s answered at 12.55 s gives 0.15 s,
            // which is added to Sum while Count is incremented, so Sum divided by Count is the
            // running average. Because of the else-if, a sample that lowers Min is not also
            // checked against Max.
            float attackDelta = UnityEngine.Time.time - sendAttakTime;
            if (Log.Instance.attackRecord.Min > attackDelta)
            {
                Log.Instance.attackRecord.Min = attackDelta;
            }
            else if (Log.Instance.attackRecord.Max < attackDelta)
            {
                Log.Instance.attackRecord.Max = attackDelta;
            }
            Log.Instance.attackRecord.Sum += attackDelta;
            Log.Instance.attackRecord.Count++;

            raid.AttackResponse attackResponse = msg.Value.DeserializeProtobuf<raid.AttackResponse>();

            Debuger.Log("ResponsePlayerSkill 1 : " + attackResponse.actor.id + " , " + attackResponse.actor.type);

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(attackResponse.actor.id);
            if (playerObject == null)
                return;

            // Plays the pet attack sound only when the attacker's serverId matches one of the
            // local user's own pets, using that pet's table entry and its sound chance.
            if (attackResponse.actor.type== lib.Actor.Type.PET)
            {
                foreach (PetInfo petInfo in App.game.localUserData.actorData.petInfo.Values)
                {
                    if (petInfo.PetServerId == playerObject.actorData.serverId)
                    {
                        s_pet_info_info.s_pet_info_info_data petDate = s_pet_info_info.GetDataById(petInfo.PetId);
                        string normalAttackSound = petDate.sound_pugong;
                        App.game.sceneMgr.soundManager.PlaySoundbychance(normalAttackSound, petDate.sound_pugong_jilv);
                    }
                }
            }

            // When the caster is the local user, the server's reply sets the cooldown and energy
            // of the matching joystick skill.
            if (attackResponse.actor.id == App.game.localUserData.UserID)
            {
                //refresh joystickskillCool
                int maxSkillNum = LocalUserData.S_MaxBattleSkill;
                BattleSkill battleSkill = null;
                // Scans the battle skill slots for the one whose Id equals the returned skill_id.
                // Only the first match is updated, because the loop breaks after it.
                for (int i = 0; i < maxSkillNum; i++)
                {
                    battleSkill = App.game.localUserData.battleSkills[i] as BattleSkill;
                    if (attackResponse.skill_id == battleSkill.Id)
                    {
                        // The cooldown arrives in milliseconds, so 2500 becomes 2.5 s. A skill
                        // with an energy bar also spends one charge.
                        battleSkill.CoolTime = (float)attackResponse.cooldown / 1000;
                        if (battleSkill.EnergyMax > 0)
                        {
                            battleSkill.CurEnergy--;
                        }
                        // The slot icon switches to its "_cool" variant while a cooldown is
                        // running, or when an energy skill has fewer than one charge left.
                        if (battleSkill.CoolTime > 0 || (battleSkill.EnergyMax > 0 && battleSkill.CurEnergy < 1))
                        {
                            battleSkill.IsCool = true;

                            string icon = battleSkill.ShowIcon + "_cool";
                            if (JoyStickFrame.Instance != null)
                                JoyStickFrame.Instance.SetSkillIcon(i + 1, icon);
                        }
                        if (null != joystickWarpper.Instance)
                        {
                            if (battleSkill.EnergyMax == 0)
                                joystickWarpper.Instance.SetSkillCoolTime(i, battleSkill.CoolTime);
                            else
                            {
                                // Computes the time to the next charge from the fraction of
                                // CurEnergy not yet filled. With CurEnergy 1.4 and EnergyInterval
                                // 3000 ms this is (2 - 1.4) * 3000 / 1000 = 1.8 s. A whole number
                                // gives 0, which is replaced by a full interval (3 s here). The
                                // charge count shown is truncated, so 1.4 displays as 1.
                                float coolTime = (UnityEngine.Mathf.Ceil(battleSkill.CurEnergy) - battleSkill.CurEnergy) * battleSkill.EnergyInterval / 1000;
                                if (coolTime == 0)
                                    coolTime = (float)battleSkill.EnergyInterval / 1000;
                                if (null != joystickWarpper.Instance)
                                {
                                    joystickWarpper.Instance.SetSkillCoolTime(i, coolTime);
                                    joystickWarpper.Instance.SetEnergyNum(i, (int)battleSkill.CurEnergy);
                                }
                            }
                        }
                        break;
                    }
                }
            }
 
            if (playerObject != null)
            {
                // The reply carries HP and MP changes for the caster. HP is clamped to the range 0
                // to HPMAX, so HP 950 of 1000 plus 100 ends at 1000. MP goes through UpdateMp.
                playerObject.actorData.HP += attackResponse.hp_value;
                if (playerObject.actorData.HP < 0)
                    playerObject.actorData.HP = 0;
                else if (playerObject.actorData.HP> playerObject.actorData.HPMAX)
                    playerObject.actorData.HP = playerObject.actorData.HPMAX;
                playerObject.UpdateMp(attackResponse.mp_value);
            }

            // The local user's skill is not replayed. Everything after this point replays the
            // attacks of other actors.
            if (App.game.localUserData.IsLocalUser(attackResponse.actor.id))
                return;

            // The pose starts as where the actor currently stands, and each part is replaced by
            // the position or rotation when the message carries it.
            Vector3 pos = playerObject.Position;
            Quaternion rot = playerObject.Rotation;

            if (SysUtil.HasValue(attackResponse.position))
            {
                pos = TransToVictor3(attackResponse.position);
            }

            if (SysUtil.HasValue(attackResponse.rotation))
            {
                rot = TransToQuaternion(attackResponse.rotation);
            }
            // In wanted, pass and guild battle scenes, other actors' skills are not replayed,
            // although the HP and MP changes above have already been applied.
            if (App.game.sceneMgr.State is WantedSceneState||App.game.sceneMgr.State is PassSceneState)
            {
                return;
            }
            if (App.game.sceneMgr.State is GuildBattleSceneState)
            {
                return;
            }
            Debuger.Log("ResponsePlayerSkill 4 : " + attackResponse.actor.id + " , " + attackResponse.actor.type);

            // The targeted AddSkill is used when a target id is present and the positional one
            // otherwise. Both are called with false as the last argument.
            if (SysUtil.HasValue(attackResponse.target_id))
            {
                playerObject.skillController.AddSkill(attackResponse.skill_id, attackResponse.target_id, pos, rot, false);
            }
            else
            {
                playerObject.skillController.AddSkill(attackResponse.skill_id, pos, rot, false);
            }
        }
        //***********************************************************
        // attack hurt  , method 1 , ext 8
        //***********************************************************
        static public void SendAttackHurt(long attackerId, long targetId, int SkillId)
        {
            // Nothing is sent here. Both ids are labelled with CreateActor and the hit is queued
            // in HurtActorList, and the next Update flush sends it.
            lib.Actor attacker = MsgPlayer.CreateActor(attackerId);
            lib.Actor target = MsgPlayer.CreateActor(targetId);

            AddDamage(attacker, target, SkillId);
        }

        static public void SendAttackHurt(long attackerId, long targetId, int SkillId,Quaternion rotation)
        {
            // The hit is queued in HurtActorRotationList, grouped with other hits that share the
            // same attacker, skill and exact rotation.
            lib.Actor attacker = MsgPlayer.CreateActor(attackerId);
            lib.Actor target = MsgPlayer.CreateActor(targetId);

            AddDamage(attacker, target, SkillId, rotation);
        }

        static public void SendPlayerDamage(lib.Actor attacker, List<lib.Actor> actors, int SkillID, Quaternion rotation)
        {
            // Builds one AttackHurt from a queued group. The defenders and the attacker are copied
            // into new lib.Actor objects carrying only id and type, then the skill id, the shared
            // timestamp and the rotation at two-decimal precision are added. Update calls it once
            // per HurtActorRotationList entry.
            raid.AttackHurt attackHurt = new raid.AttackHurt();
            foreach (lib.Actor actor in actors)
            {
                lib.Actor tempactor = new lib.Actor();
                tempactor.id = actor.id;
                tempactor.type = actor.type;
                attackHurt.defensers.Add(tempactor);
            }

            attackHurt.attacker = new lib.Actor();
            attackHurt.attacker.id = attacker.id;
            attackHurt.attacker.type = attacker.type;

            attackHurt.skill_id = SkillID;
            attackHurt.timestamp = Timer.NowTicks() + App.game.localUserData.ServerTime;
            attackHurt.rotation = MsgPlayer.TransToRoation(rotation);

            Debuger.Log("SendPlayerDamage : " + attacker + " , " + actors.Count + " , " + SkillID);



            byte[] data = attackHurt.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(8), data);
            App.game.netMgr.SendMsg(netMsg);

            // Stamped after the send, for the latency sample that ResponsePlayerDamage takes.
            sendDamageTime = UnityEngine.Time.time;
        }


        static public void SendPlayerDamage(lib.Actor attacker, List<lib.Actor> actors, int SkillID)
        {
            // Same as the rotation overload but without the rotation field. Update calls it once
            // per HurtActorList entry.
            raid.AttackHurt attackHurt = new raid.AttackHurt();
            foreach (lib.Actor actor in actors)
            {
                lib.Actor tempactor = new lib.Actor();
                tempactor.id = actor.id;
                tempactor.type = actor.type;
                attackHurt.defensers.Add(tempactor);
            }

            attackHurt.attacker = new lib.Actor();
            attackHurt.attacker.id = attacker.id;
            attackHurt.attacker.type = attacker.type;

            attackHurt.skill_id = SkillID;
            attackHurt.timestamp =  Timer.NowTicks() +  App.game.localUserData.ServerTime;

            Debuger.Log("SendPlayerDamage : " + attacker + " , " + actors.Count + " , " + SkillID);



            byte[] data = attackHurt.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(8), data);
            App.game.netMgr.SendMsg(netMsg);

            sendDamageTime = UnityEngine.Time.time;
        }

        static public void ResponsePlayerDamage(NetMsg msg)
        {
            // Takes a latency sample against the latest damage send and records it in
            // damageRecord, in the same way as attackRecord.
            float attackDelta = UnityEngine.Time.time - sendDamageTime;
            if (Log.Instance.damageRecord.Min > attackDelta)
            {
                Log.Instance.damageRecord.Min = attackDelta;
            }
            else if (Log.Instance.damageRecord.Max < attackDelta)
            {
                Log.Instance.damageRecord.Max = attackDelta;
            }
            Log.Instance.damageRecord.Sum += attackDelta;
            Log.Instance.damageRecord.Count++;

            raid.AttackHurtBroadcast hurt = msg.Value.DeserializeProtobuf<raid.AttackHurtBroadcast>();

            Debuger.Log("ResponsePlayerDamage : " + hurt.skill_id + " , " + hurt.actor.type + " , " + hurt.actor.id);
            PlayerObject playerObject = null;

            // hurt.actor is the attacker and may be unknown locally. Defenders still take damage
            // in that case, but no damage credit is recorded.
            playerObject = ObjectContainer.GetPlayerObject(hurt.actor.id);

            long realPlayerId = 0;
            // realPlayerId decides below whether the hurt reaction is skipped. For an attacker
            // whose GetObjectType is 2 (the value CreateActor maps to AIPLAYER) it is the
            // attacker's attackTargetId. For any other attacker it is the attacker's own serverId,
            // and with no attacker it stays 0.
            if (playerObject != null)
            {
                if (ObjectContainer.GetObjectType(playerObject.actorData.serverId) == 2)
                {
                    realPlayerId = playerObject.actorData.attackTargetId;
                }
                else
                {
                    realPlayerId = playerObject.actorData.serverId;
                }
            }

            int hurtsCount = hurt.list.Count;
            for (int i = 0; i < hurtsCount; i++)
            {

                PlayerObject playerdefender = null;

                // A defender that is not present locally is skipped completely, with no HP change,
                // UI update or animation.
                playerdefender = ObjectContainer.GetPlayerObject(hurt.list[i].actor.id);

                if (playerdefender == null)
                    continue;

                if (playerObject != null)
                {
                    // Credits the damage to the attacker's DamageCount and MyDamage, and to its
                    // master's DamageCount when it has a master. Example: a pet dealing 120 adds
                    // 120 to each of its own two counters and 120 to its master's DamageCount.
                    playerObject.actorData.DamageCount += hurt.list[i].damage;
                    playerObject.actorData.MyDamage += hurt.list[i].damage;
                    if (playerObject.actorData.masterId > 0)
                    {
                        PlayerObject masterPlayerObject = ObjectContainer.GetPlayerObject(playerObject.actorData.masterId);
                        masterPlayerObject.actorData.DamageCount += hurt.list[i].damage;
                    }
                }

                // HP is reduced before any display reads it. It is clamped to 0 only further down,
                // after the boss bar and pet steps.
                playerdefender.actorData.HP -= hurt.list[i].damage;
                // In exceed-limit scenes, the activity frame's boss bar is refreshed when this
                // defender is the scene's boss.
                if ((ActivityMainUIFrame.Instance != null)&&(App.game.sceneMgr.State is ExceedLimitSceneState)&&playerdefender.actorData.serverId==(App.game.sceneMgr.State as ExceedLimitSceneState).bossId)
                {
                    ActivityMainUIFrame.Instance.UpdateBossHp(playerdefender.actorData.HP);
                }


                // For a defender with objectType 2 and no master, the HP is pushed to the activity
                // frame in boss scenes. In single-player PVE it is pushed when the defender's npc
                // table entry has type 7.
                if (playerdefender.actorData.objectType == 2&&playerdefender.actorData.masterId==0)
                {
                    if (App.game.sceneMgr.State is BossSceneState)
                    {
                        if (ActivityMainUIFrame.Instance != null)
                        {
                            Debuger.Log("Damage , boss : " + playerdefender.actorData.HP + " , " + playerdefender.actorData.serverId);
                            ActivityMainUIFrame.Instance.UpdateBossHp(playerdefender.actorData.HP);
                        }
                    }

                    if (App.game.sceneMgr.State is PveSceneState)
                    {
                        PveSceneState pveSceneState = App.game.sceneMgr.State as PveSceneState;
                        if (pveSceneState.isSingle)
                        {
                            s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(playerdefender.actorData.clientId);
                            if (npcData.type == 7)
                            {
                                ActivityMainUIFrame.Instance.UpdateBossHp(playerdefender.actorData.HP);
                            }
                        }
                    }
                }


                // A defender with a master that belongs to the local user also loses HP in its
                // PetInfo. A warning sound is chosen when the new ratio falls inside a one-percent
                // band. Example: PetHp 795 of 1000 gives 0.795 and picks sound_hp80, while 780
                // gives 0.78, which is in neither band, so the sound call receives an empty id.
                if (playerdefender.actorData.masterId > 0)
                {
                    foreach (PetInfo pInfo in App.game.localUserData.actorData.petInfo.Values)
                    {
                        if (pInfo.PetServerId == playerdefender.actorData.serverId)
                        {
                            pInfo.PetHp -= hurt.list[i].damage;
                            float hpPer = (float)pInfo.PetHp / (float)pInfo.PetHpMax;
                            s_pet_info_info.s_pet_info_info_data petDate = s_pet_info_info.GetDataById(pInfo.PetId);
                            string hpSoundId = string.Empty;
                            if (hpPer <= 0.8f && hpPer > 0.79f)
                            {
                                hpSoundId = petDate.sound_hp80;
                            }
                            else if (hpPer <= 0.3f && hpPer > 0.29f)
                            {
                                hpSoundId = petDate.sound_hp30;
                            }
                            App.game.sceneMgr.soundManager.PlaySoundbychance(hpSoundId,100);
                        }
                    }
                }

                // add damage number
                int hurtState = 0;
                // Damage numbers appear only when the local user is involved. That means the
                // defender or its master is the local user, the attacker or its master is, or the
                // defender is a partner whose controller is local. Skill ids of 100000 and above
                // never produce a number.
                if (!hurt.list[i].miss)
                {
                    if (hurt.skill_id < 100000)
                    {
                        if (playerdefender.actorData.serverId == App.game.localUserData.UserID ||
                            playerdefender.actorData.masterId == App.game.localUserData.UserID ||
                            (playerObject != null && (playerObject.actorData.serverId == App.game.localUserData.UserID || playerObject.actorData.masterId == App.game.localUserData.UserID)) ||
                            (playerdefender.isPartner && App.game.localUserData.IsLocalUser(playerdefender.aiMgr.Controller.actorData.serverId)))
                        {
                            // Hit state 3 marks a critical hit and state 2 a normal hit. A hit
                            // with zero damage shows nothing.
                            if (hurt.list[i].cri)
                            {
                                hurtState = 3; // cri
                            }
                            else
                            {
                                hurtState = 2;
                            }

                            if (hurt.list[i].damage > 0)
                            {
                                CommonTools.AddDamageNumber(playerdefender.actorData.serverId, playerdefender.model.baseModel, hurt.list[i].damage.ToString(), hurtState, hurt.list[i].cri);
                            }
                        }
                    }
                }
                else
                {
                    // A miss shows the localised text with id 700330 in state 0 instead of a
                    // number. This branch also requires the attacker and its base model to exist
                    // locally.
                    if (hurt.skill_id < 100000)
                    {
                        if (playerObject != null && playerObject.model != null && null != playerObject.model.baseModel)
                        {
                            if (playerdefender.actorData.serverId == App.game.localUserData.UserID ||
                                            playerdefender.actorData.masterId == App.game.localUserData.UserID ||
                                            (playerObject != null && (playerObject.actorData.serverId == App.game.localUserData.UserID || playerObject.actorData.masterId == App.game.localUserData.UserID)) ||
                                            (playerdefender.isPartner && App.game.localUserData.IsLocalUser(playerdefender.aiMgr.Controller.actorData.serverId)))
                            {
                                hurtState = 0;
                                CommonTools.AddDamageNumber(playerdefender.actorData.serverId, playerdefender.model.baseModel, App.game.multiLangMgr.GetText(700330), hurtState);
                            }
                        }
                    }
                }

                if (playerdefender.actorData.masterId > 0)
                {
                    Debuger.Log("playerObject.actorData.HP : " + playerdefender.actorData.serverId + " , " + playerdefender.actorData.HP);
                }

                // The clamp comes after the displays above, so later code in this loop never sees
                // a negative HP.
                if (playerdefender.actorData.HP < 0)
                    playerdefender.actorData.HP = 0;


                // The hurt reaction is skipped when the local user is the attacker or equals
                // realPlayerId. Otherwise it plays with the rotation from the message, or with
                // Quaternion.identity when the message has none.
                if (SysUtil.HasValue(hurt.rotation))
                {
                    if (!App.game.localUserData.IsLocalUser(hurt.actor.id) && !App.game.localUserData.IsLocalUser(realPlayerId))
                    {
                        ActorAction.Hurt(playerObject, playerdefender, hurt.skill_id, TransToQuaternion(hurt.rotation), false);
                    }
                }
                else
                {
                    if (!App.game.localUserData.IsLocalUser(hurt.actor.id) && !App.game.localUserData.IsLocalUser(realPlayerId))
                    {
                        ActorAction.Hurt(playerObject, playerdefender, hurt.skill_id, Quaternion.identity, false);
                    }
                }

            }

            // After all defenders are handled, and only when the local user dealt this damage in a
            // boss scene, its share of the boss total is shown. Example: DamageCount 2500 against
            // GetBossDamage 100000 gives 2.5, which truncates to 2, and 200 is passed to
            // FormatDamagePersent.
            if (playerObject != null && playerObject.actorData.serverId == App.game.localUserData.UserID&& App.game.sceneMgr.State is BossSceneState)
            {
                BossSceneState state = App.game.sceneMgr.State as BossSceneState;
                if (ActivityMainUIFrame.Instance != null)
                {
                    string damage = playerObject.actorData.DamageCount.ToString();
                    int damagePer = (int)((float)playerObject.actorData.DamageCount / (float)state.GetBossDamage() * 100);
                    ActivityMainUIFrame.Instance.SetOwnerValue(damage + "/" + CommonTools.FormatDamagePersent(damagePer * 100) + "%" + App.game.multiLangMgr.GetText(700437));
                }
            }
        }
        //***********************************************************
        // dead  , method 1 , ext 10
        //***********************************************************
        static public void ResponsePlayerDead(NetMsg msg)
        {
            raid.ActorDead dead = msg.Value.DeserializeProtobuf<raid.ActorDead>();
            Debuger.Log("ResponsePlayerDead : " + dead.actor.id + " , " + dead.actor.type);

            // A death message for an unknown actor is ignored, so no UI, sound or revive flow runs
            // for it.
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(dead.actor.id);
            if (playerObject == null)
                return;

            // In guild online battles, a kill is added to the preparation frame when dead.role_id,
            // not dead.actor.id, is the local user.
            if (App.game.sceneMgr.State is GOBattleSceneState)
            {
                if (dead.role_id == App.game.localUserData.UserID)
                {
                    if (GuildOnlinePerpareFrame.Instance != null)
                    {
                        GuildOnlinePerpareFrame.Instance.AddKill(1);
                    }
                }
               
            }
            // An object with an AI manager loses its blood bar, if one is shown, and all of its
            // buff effects before the type-specific handling.
            if (playerObject.aiMgr != null)
            {
                if (playerObject.NeedShowBlood())
                {
                    ActorBloodFrame.Instance.HideActorBlood(playerObject.actorData.serverId);
                }

                playerObject.ClearBuffEffect();
            }

            // For a player's death: play the death, then kill and remove every pet in its petInfo.
            // Then either run the local user's revive flow for the current scene or mark a
            // teammate dead.
            if (dead.actor.type == lib.Actor.Type.PLAYER)
            {

                ActorAction.Dead(dead.actor.id);

                if (playerObject.actorData.petInfo.Count > 0)
                {
                    foreach (PetInfo pInfo in playerObject.actorData.petInfo.Values)
                    {
                        PlayerObject pet = ObjectContainer.GetPlayerObject(pInfo.PetServerId);
                        if (pet != null)
                        {
                            ActorAction.Dead(pet.actorData.serverId);
                        }
                        // Each pet id is removed from ObjectContainer even when no object was
                        // found for it.
                        ObjectContainer.RemovePlayerObject(pInfo.PetServerId);
                    }
                }
             

                if (dead.actor.id == App.game.localUserData.UserID)
                {
                    if (App.game.sceneMgr.State is PveSceneState)
                    {
                        // The PVE revive UI runs only when TeamMembersFrame.memberCount is above
                        // 0. A missing remain_revive_times counts as zero revives left.
                        if (TeamMembersFrame.memberCount > 0)
                        {

                            ReviveFrame.Register();
                            int remainTime = 0;
                            if (SysUtil.HasValue(dead.remain_revive_times))
                            {
                                remainTime = dead.remain_revive_times;
                            }
                            ReviveFrame.ReviveRemainTimes = remainTime;
                            Revive.Instance.CanRevive = remainTime > 0;
                            // With revives left, the Revive frame's labels are filled, the waiting
                            // time is read from the PveReviveWaitTime config, and the frame is
                            // shown with the player's blue plus red diamonds.
                            if (Revive.Instance.CanRevive)
                            {
                                Revive.Instance.Normal.FindChild("t1").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_usegem", "2");
                                Revive.Instance.Normal.FindChild("t2").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_revive");
                                Revive.Instance.Normal.FindChild("t3").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_remaingem", "100");
                                Revive.Instance.ReviveTimes.text = App.game.multiLangMgr.GetText("revive_remainrevivetimes", remainTime.ToString());
                                ReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PveReviveWaitTime"));
                                App.game.guiMgr.ShowFrame("Revive");
                                Debuger.LogError("open ReviveFrame in msgPlayer");
                                Revive.Instance.Set_Remainyuanbao(System.Convert.ToString(App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red));

                            }
                            else
                            {
                                // With no revives left, multiplayer PVE shows the Revive frame's
                                // limit dialog, and single-player PVE unregisters the frame
                                // instead. In both cases a Stage Failed placement is sent.
                                var isMultiMode = true;
                                if (App.game.sceneMgr.State is PveSceneState)
                                {
                                    var state = App.game.sceneMgr.State as PveSceneState;

                                    if (state.isSingle)
                                    {
                                        isMultiMode = false;
                                    }
                                }

                                if (isMultiMode)
                                {
                                    Revive.Instance.Failed.FindChild("dialog").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("revive_uptolimited");
                                    Revive.Instance.Set_Remainyuanbao(System.Convert.ToString(App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red));
                                    App.game.guiMgr.ShowFrame("Revive");
                                }
                                else
                                {
                                    ReviveFrame.UnRegister();
                                }

                                PlatformHelper.SendTJPlacement("Stage Failed");
                            }
                        }

                        // The death cry depends on Career: values 1 to 4 each pick a column from
                        // sound entry 9, and any other career leaves the id empty.
                        if (App.game.sceneMgr.State is PveSceneState)
                        {
                            s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(9);
                            string deadsound = string.Empty;
                            switch (App.game.localUserData.Career)
                            {
                                case 1:
                                    deadsound = data.houzi;
                                    break;
                                case 2:
                                    deadsound = data.yaohu;
                                    break;
                                case 3:
                                    deadsound = data.yutu;
                                    break;
                                case 4:
                                    deadsound = data.kuangniu;
                                    break;
                            }
                            App.game.sceneMgr.soundManager.PlaySoundbychance(deadsound, data.jilv, false);
                        }
                    }
                    else if (App.game.sceneMgr.State is SamsaraSceneState)
                    {
                        // In Samsara scenes with revives left, the team revive frame is set up
                        // with a timer equal to the smaller of the configured wait and the
                        // remaining battle time (wait 10 and BattleTime 6.7 gives 6). The stamina
                        // cost shown depends on whether the team entered as a Samsara team, and
                        // the stamina and auto-revive options are switched off. With no revives
                        // left, only a tip is shown.
                        if (dead.remain_revive_times > 0)
                        {
                            TeamReviveFrame.Register();
                            int time = int.Parse(SysDef.GetConfig("PveReviveWaitTime"));
                            int remainTime = Mathf.FloorToInt(BattleNameFrame.Instance.BattleTime);
                            TeamReviveFrame.Instance.SetTime(time <= remainTime ? time : remainTime);
                            TeamRevive.Instance.SetReviveTitle(App.game.multiLangMgr.GetText(700485));
                            int staminaCost = TeamMgr.Instance.Type == (int)TeamSvr.MapEntryType.EntryTypeSamsara ? int.Parse(SysDef.GetConfig("pve_samsara_team_revive"))
                                                                                                                  : int.Parse(SysDef.GetConfig("pve_samsara_single_revive"));
                            TeamRevive.Instance.SetReviveTips1(App.game.multiLangMgr.GetText(700486,dead.remain_revive_times.ToString(),staminaCost.ToString()));
                            TeamRevive.Instance.SetDiamondReviveCost(int.Parse(SysDef.GetConfig("samsara_revive_cost")));
                            TeamRevive.Instance.SetStaminaReviveActive(false);
                            TeamRevive.Instance.SetAutoReviveActive(false);
                        }
                        else
                        {
                            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000351));
                        }
                    }
                    else if (App.game.sceneMgr.State is PvpSceneState)
                    {

                        PvpSceneState pvpSceneState = (App.game.sceneMgr.State) as PvpSceneState;

                        // PVP scenes offer the revive frame only when battleModel is 1. Other
                        // models show nothing here.
                        if(pvpSceneState.battleModel == 1)
                        {
                            PVPReviveFrame.Register();
                            PVPReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
                            App.game.guiMgr.ShowFrame("PvPRevive");
                        }
                    }
                    else if (App.game.sceneMgr.State is GOBattleSceneState)
                    {

                        // In guild online battles, the revive frame appears while revives remain.
                        // Otherwise the recover frame is registered and shown.
                        if (dead.remain_revive_times > 0)
                        {
                            PVPReviveFrame.Register();
                            PVPReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
                            App.game.guiMgr.ShowFrame("PvPRevive");
                        }
                        else
                        {

                            App.game.guiMgr.RegisterFrame<GuildOnlineRecoverFrame>("GuildOnlineRecover");
                            App.game.guiMgr.ShowFrame("GuildOnlineRecover");
                        }
                    }
                    else if (App.game.sceneMgr.State is BossSceneState)
                    {
                        // Boss scenes revive automatically when autoRevive is on and the diamond
                        // count covers battle_boss_revive_diamond. Otherwise the revive frame is
                        // built from activity JSON type 21, whose resume_cost array gives money
                        // first and stamina second, and the scene records that the frame was
                        // opened.
                        int cost = int.Parse(SysDef.GetConfig("battle_boss_revive_diamond"));
                        if (CommonTools.GetResNum((int)E_IDPacket.e_Res_Diamond) >= cost && ((BossSceneState)App.game.sceneMgr.State).autoRevive)
                        {
                            MsgBoss.SendWorldBossRevive(true);
                        }
                        else
                        {
                            Boomlagoon.JSON.JSONObject set = Boomlagoon.JSON.JSONObject.Parse(MsgActivities.getJasonAryByType(21));
                            Boomlagoon.JSON.JSONArray cost_list = set.GetArray("resume_cost");
                            BossReviveFrame.Register(true);
                            BossReviveFrame.Instance.SetTime((int)set.GetNumber("resume_time"), 1);
                            BossReviveFrame.Instance.SetNeedMoney(cost_list[0].Number.ToString());
                            BossReviveFrame.Instance.SetNeedStamina(cost_list[1].Number.ToString());
                            ((BossSceneState)App.game.sceneMgr.State).hasOpenedReviveFrame = true;
                        }
                    }
                    else if (App.game.sceneMgr.State is TournamentSceneState)
                    {
                        PVPReviveFrame.Register();
                        PVPReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
                        App.game.guiMgr.ShowFrame("PvPRevive");
                    }
                    else if (App.game.sceneMgr.State is ChaosSceneState)
                    {
                        Debuger.LogError(dead.remain_revive_times + "~~~~~~~~");
                        // Chaos scenes need more than one revive left, not just one, before
                        // offering the PVP revive frame. Otherwise the multifight death frame is
                        // shown.
                        if (dead.remain_revive_times > 1)
                        {
                            PVPReviveFrame.Register();
                            PVPReviveFrame.ReviveWaitingTime = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
                            App.game.guiMgr.ShowFrame("PvPRevive");
                        }
                        else
                        {
                            MultifightDeadFrame.Register(false);
                            App.game.guiMgr.ShowFrame("MultifightDead");

                        }
                    }
                    // After whichever scene branch ran, the death sound plays, and auto attack is
                    // switched off except in boss and chaos scenes.
                    App.game.guiMgr.PlayMenuSound("PlayerDead");
                    if (JoyStickFrame.Instance != null&&!(App.game.sceneMgr.State is BossSceneState)&&!(App.game.sceneMgr.State is ChaosSceneState))
                    {
                        JoyStickFrame.Instance.AutoAttack(false);
                    }
                }
                else
                {
                   
                    // When another player dies, only the team member list is updated.
                    if (TeamMembersFrame.Instance != null)
                    {
                        TeamMembersFrame.Instance.SetMemberDead(dead.actor.id, true);
                    }
                }
            }
            else if (dead.actor.type == lib.Actor.Type.AIPLAYER)
            {
                // An AI death in PVE advances the scene's kill goal. Every kill counts when
                // goalType is 0, and only kills of npc clientId goalCondition count when goalType
                // is 1.
                if (App.game.sceneMgr.State is PveSceneState )
                {
                    PlayerObject pvedefender = ObjectContainer.GetPlayerObject(dead.actor.id);

                    if (PveSceneState.goalType == 0)
                    {
                        PveSceneState.monsterNumb++;
                    }
                    else if (PveSceneState.goalType == 1)
                    {
                        if (pvedefender.actorData.clientId == PveSceneState.goalCondition)
                        {
                            PveSceneState.monsterNumb++;

                        }
                    }
                }


                // The death animation is skipped when the actor is already playing knockdown.
                if (ObjectContainer.GetPlayerObject(dead.actor.id).aniController.CurrentAniName != "knockdown")
                {
                    ActorAction.Dead(dead.actor.id);
                }
            }
            else if (dead.actor.type == lib.Actor.Type.PET)
            {
                // A pet's death hides its feet effect and plays its death. For the local user's
                // own pets it also plays the pet's death sound.
                PlayerObject pet = ObjectContainer.GetPlayerObject(dead.actor.id);
                if (pet.feetEffect != null)
                {
                    pet.feetEffect.SetActive(false);
                }
                ActorAction.Dead(dead.actor.id);

                //play sound
                foreach (PetInfo pInfo in App.game.localUserData.actorData.petInfo.Values)
                {
                    if (pInfo.PetServerId == pet.actorData.serverId)
                    {
                        s_pet_info_info.s_pet_info_info_data petDate = s_pet_info_info.GetDataById(pInfo.PetId);
                        string deadSoundId = petDate.sound_siwang;
                        App.game.sceneMgr.soundManager.PlaySoundbychance(deadSoundId,100, false);
                    }
                }
            }
        }


        //***********************************************************
        // Revive  , method 1 , ext 12
        //***********************************************************
        static public void SendPlayerRevive()
        {
            // The revive request carries no fields, and the result is handled in
            // ResponsePlayerRevive.
            raid.Revive revive = new raid.Revive();

            byte[] data = revive.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(12), data);
            App.game.netMgr.SendMsg(netMsg);

            Debuger.Log("SendPlayerRevive");
        }


        static public void ResponsePlayerRevive(NetMsg msg)
        {
            raid.ReviveResponse revive = msg.Value.DeserializeProtobuf<raid.ReviveResponse>();

            // A player's revive runs the local-only UI steps first, then the shared restore of
            // pose, HP, MP, model and skills.
            if (revive.actor.type == lib.Actor.Type.PLAYER)
            {
                PlayerObject playerObject = ObjectContainer.GetPlayerObject(revive.actor.id);
                if (playerObject == null)
                    return;

                // For the local user, the joystick is re-enabled, the camera is re-targeted if it
                // has no target, and any open revive frame is closed or unregistered.
                if (revive.actor.id == App.game.localUserData.UserID)
                {
                    JoyStickFrame.Instance.Enable = true;
                    if (App.game.sceneMgr.sceneCamera.Target == null)
                    {
                        App.game.sceneMgr.sceneCamera.Target = playerObject.model.baseModel;
                    }
                    if (ReviveFrame.Instance != null)
                    {
                        ReviveFrame.Instance.CloseReviveUI();
                    }
                    if (BossReviveFrame.Instance != null)
                    {
                        BossReviveFrame.UnRegister();
                    }
                    if (TeamReviveFrame.Instance != null)
                    {
                        TeamReviveFrame.UnRegister();
                    }
                }
                else
                {
                    if (TeamMembersFrame.Instance != null)
                    {
                        TeamMembersFrame.Instance.SetMemberDead(revive.actor.id, false);
                    }
                }

                // Restores the pose from the message, then refills HP and MP to their maximums and
                // reactivates the object's game objects.
                playerObject.Rotation = TransToQuaternion(revive.rotation);
                playerObject.Position = TransToVictor3(revive.position);

                // Creates the info item above the actor if it does not exist, and re-enables it
                // otherwise.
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
                // StopMove at the new pose settles the actor in place, and the skill controller is
                // reset afterwards.
                ActorAction.StopMove(revive.actor.id, playerObject.Position, playerObject.Rotation);

                playerObject.skillController.ResetSkillControl();

                if (revive.actor.id == App.game.localUserData.UserID)
                {
                    // For the local user, every slot's cooldown is cleared and energy skills are
                    // refilled. Each icon is then reset: empty for Id -1, the "_cool" variant when
                    // CostMp exceeds current MP, and the normal icon otherwise.
                    joystickWarpper.Instance.ResetSkillCoolTime();
                    BattleSkill battleSkill = null;
                    for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++)
                    {
                        battleSkill = App.game.localUserData.battleSkills[i] as BattleSkill;

                        battleSkill.CoolTime = 0;
                        if (battleSkill.CurEnergy < battleSkill.EnergyMax && battleSkill.EnergyMax >0)
                        {
                            battleSkill.CurEnergy = battleSkill.EnergyMax;
                        }
                        if (battleSkill.Id == -1)
                        {
                            if (JoyStickFrame.Instance != null)
                            {
                                JoyStickFrame.Instance.SetSkillIcon(i+1, string.Empty);
                            }
                        }
                        else
                        {
                            if (battleSkill.CostMp > App.game.localUserData.actorData.MP)
                            {
                                if (JoyStickFrame.Instance != null)
                                {
                                    JoyStickFrame.Instance.SetSkillIcon(i+1, battleSkill.ShowIcon + "_cool");
                                }
                                battleSkill.IsCool = true;
                            }
                            else
                            {
                                if(JoyStickFrame.Instance!=null)
                                {
                                    JoyStickFrame.Instance.SetSkillIcon(i+1, battleSkill.ShowIcon);
                                }
                                battleSkill.IsCool = false;
                            }

                            if (battleSkill.EnergyMax > 0 && null != joystickWarpper.Instance)
                            {
                                // Uses the same charge timer as in ResponsePlayerSkill, except
                                // that a full bar keeps 0 instead of a whole interval. With
                                // CurEnergy refilled to EnergyMax 3, Ceil(3) - 3 is 0 and stays 0.
                                float coolTime = (UnityEngine.Mathf.Ceil(battleSkill.CurEnergy) - battleSkill.CurEnergy) * battleSkill.EnergyInterval / 1000;
                                if (coolTime == 0 && battleSkill.CurEnergy != battleSkill.EnergyMax)
                                    coolTime = (float)battleSkill.EnergyInterval / 1000;
                                if (null != joystickWarpper.Instance)
                                {
                                    joystickWarpper.Instance.SetSkillCoolTime(i, coolTime);
                                }
                                joystickWarpper.Instance.SetEnergyNum(i, (int)battleSkill.CurEnergy);
                            }
                        }
                    }
                }

                // An owner's revive refills every pet's HP and calls ObjectFact.SetPet with -1 as
                // the pet id.
                if (playerObject.actorData.petInfo.Count > 0)
                {
                    foreach (PetInfo petinfo in playerObject.actorData.petInfo.Values)
                    {
                        petinfo.PetHp = petinfo.PetHpMax;
                    }
                    ObjectFact.SetPet(playerObject.actorData.serverId, -1);
                }
            }
            else if (revive.actor.type == lib.Actor.Type.PET)
            {
                // For a pet's revive, the master's matching PetInfo gets both HP and max HP set to
                // revive.hp. ObjectFact.SetPet is then called with the pet's id.
                PlayerObject player = ObjectContainer.GetPlayerObject(revive.master.id);

                foreach (PetInfo petinfo in player.actorData.petInfo.Values)
                {
                    if (revive.actor.id == petinfo.PetServerId)
                    {
                        petinfo.PetHp = petinfo.PetHpMax = revive.hp;
                        break;
                    }
                }
                ObjectFact.SetPet(player.actorData.serverId, revive.actor.id);
            }

            Debuger.Log("ResponsePlayerRevive : " + revive.actor.id + " , " + revive.actor.type);
        }


        //***********************************************************
        // Refresh Actor Group , method 1 , ext 13
        //***********************************************************
        static public void ResponseRefreshActorGroup(NetMsg msg)
        {
            raid.RefreshActorGroup refresh = msg.Value.DeserializeProtobuf<raid.RefreshActorGroup>();
            int groudId = refresh.group_id;

            // A group refresh applies only in a BattleSceneState. Elsewhere, including when the
            // state is null, it is ignored.
            if (App.game.sceneMgr.State == null || (App.game.sceneMgr.State is BattleSceneState) == false)
            {
                return;
            }
            BattleSceneState state = App.game.sceneMgr.State as BattleSceneState;



            Debuger.Log("ResponseRefreshActorGroup : " + groudId);


            int count = refresh.list.Count;
            for (int i = 0; i < count; i++)
            {
                raid.RefreshActorGroup.Info info = refresh.list[i];
                Debuger.Log("ResponseRefreshActorGroup : " + info.id + " , " + info.position_id + " , " + info.npc_id + " , " + info.group + " , " + info.hp);

                int position = info.position_id;
                int npc = info.npc_id;
                long id = info.id;
                int group = info.group;
                int hp = info.hp;

                // Every entry is stored through setNpcInfo under the message's group id, and a
                // single RefreshGroup call then applies the whole group.
                state.setNpcInfo(groudId, position, npc, id, group, hp);
            }

            state.RefreshGroup(groudId);
        }


        //***********************************************************
        // Touch Props  , method 1 , ext 16
        //***********************************************************
        static public void SendTouchProps(long id)
        {
            // Only the prop id is sent. The reply is logged by ResponseTouchProps.
            raid.PropsItem touched = new raid.PropsItem();

            touched.id = id;

            byte[] data = touched.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(16), data);
            App.game.netMgr.SendMsg(netMsg);

            Debuger.Log("SendTouchProps : " + id);
        }


        //***********************************************************
        // Touch Props response
        //***********************************************************

        static public void ResponseTouchProps(NetMsg msg)
        {
            raid.PropsItemResponse touchResponse = msg.Value.DeserializeProtobuf<raid.PropsItemResponse>();

            Debuger.Log("ResponseTouchProps : " + touchResponse.id);
        }

        //////////////////////////////////////////////////////////////////////////
        // skill effect sync
        static public void ResponseSkillEffectSync(NetMsg msg)
        {
            Debuger.Log("ResponseSkillEffectSync");
            raid.SkillEffectSync sync = msg.Value.DeserializeProtobuf<raid.SkillEffectSync>();

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(sync.actor.id);
            if (playerObject == null)
                return;
        }

        /////////////////////////////////////////////////////////
        // skill persist sync
        static public void ResponseSkillPersistSync(NetMsg msg)
        {
            Debuger.Log("ResponseSkillPersistSync");
            raid.SkillPersistSync sync = msg.Value.DeserializeProtobuf<raid.SkillPersistSync>();

            PlayerObject playerObject = null;
            playerObject = ObjectContainer.GetPlayerObject(sync.actor.id);

            if (playerObject == null)
                return;

            // hpShow ends up as the HP change actually applied. HP 100 with hp_value -150 ends at
            // 0 with hpShow -100. HP 900 of 1000 with +300 ends at 1000 with hpShow 100. Otherwise
            // hpShow equals hp_value.
            int hpShow = 0;
            hpShow = playerObject.actorData.HP;
            playerObject.actorData.HP += sync.hp_value;


            if (playerObject.actorData.HP < 0)
            {
                hpShow = -hpShow;
                playerObject.actorData.HP = 0;
            }
            else if (playerObject.actorData.HP > playerObject.actorData.HPMAX)
            {
                hpShow = playerObject.actorData.HPMAX - hpShow;
                playerObject.actorData.HP = playerObject.actorData.HPMAX;
            }
            else
            {
                hpShow = sync.hp_value;
            }
            playerObject.UpdateMp(sync.mp_value);

            if (playerObject != null && playerObject.model != null && null != playerObject.model.baseModel)
            {
                // Only losses are shown, as a normal damage number of the positive amount, so -100
                // shows as 100.
                if (hpShow < 0)
                {
                    int hurtState = 2; // normal
                    CommonTools.AddDamageNumber(playerObject.actorData.serverId, playerObject.model.baseModel, (-hpShow).ToString(), hurtState);
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // skill actor active list 24
        static public void SendActorActiveList(List<long> whitelist, List<long> blacklist)
        {
            // Sent only in an NpcSceneState, and the local user's own id is left out of both the
            // white and black lists.
            if (!(App.game.sceneMgr.State is NpcSceneState))
            {
                return;
            }

            
            raid.CityActorActive active = new raid.CityActorActive();
            for (int i = 0; i < whitelist.Count; i++)
            {
                if (whitelist[i] == App.game.localUserData.UserID)
                    continue;
                Debuger.Log("SendActorActiveList , whitelist : " + whitelist[i]);
                active.white_list.Add(whitelist[i]);
            }
            for (int i = 0; i < blacklist.Count; i++)
            {
                if (blacklist[i] == App.game.localUserData.UserID)
                    continue;
                Debuger.Log("SendActorActiveList , blacklist : " + blacklist[i]);
                active.black_list.Add(blacklist[i]);
            }

            byte[] data =active.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(24), data);
            App.game.netMgr.SendMsg(netMsg);

            Debuger.Log("SendActorActiveList");
        }

        static public void ResponseActorActiveList(NetMsg msg)
        {
            Debuger.Log("ResponseActorActiveList");
            raid.CityActorActiveResponse response = msg.Value.DeserializeProtobuf<raid.CityActorActiveResponse>();

            int count = response.list.Count;
            for (int i = 0; i < count; i++)
            {
                raid.CityActorActiveResponse.ActorPosition position = response.list[i];
                PlayerObject playerObject = ObjectContainer.GetPlayerObject(position.role_id);
                // Each listed actor found locally is marked displayed and moved. Its model is
                // shown only when the user has not hidden other players.
                if (playerObject != null )
                {
                    playerObject.Display = true;
                    if(!App.game.localUserData.isHidePlayer)
                        playerObject.ShowModel(!App.game.localUserData.isHidePlayer);
                    playerObject.Position = TransToVictor3(position.position);
                }
            }
        }
        //***********************************************************
        // attack  , method 1 , ext 26
        //***********************************************************
        static public void SendSkillReleaseHold(bool needResponse)
        {
            // In single-player PVE the release goes to the local hold-skill simulation instead of
            // the server.
            if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
            {
                App.game.simulationMgr.SinglePveDataIns.holdSkill.SendSkillReleaseHold(needResponse);
                return;
            }
            Debuger.Log("SendSkillReleaseHold:" + needResponse);
            raid.SkillReleaseHold skillRelease = new raid.SkillReleaseHold();
            skillRelease.need_response = needResponse;
            skillRelease.timestamp = Timer.NowTicks() + App.game.localUserData.ServerTime;
            byte[] data = skillRelease.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(26), data);
            App.game.netMgr.SendMsg(netMsg);

        }
        static public void ResponseSkillReleaseHold(NetMsg msg)
        {
            Debuger.Log("ResponseSkillReleaseHold");
            raid.SkillReleaseHoldResponse skillHoldResponse = msg.Value.DeserializeProtobuf<raid.SkillReleaseHoldResponse>();
            PlayerObject playerObject = ObjectContainer.GetPlayerObject(skillHoldResponse.role_id);
            if (playerObject == null)
                return;

            // Any release clears endure. A skill in the preAttack or attack state is also stopped
            // at the current pose when its table entry has durationMP above 0.
            playerObject.actorData.isEndure = false;
            int state = playerObject.GetCurrentStateId();

            if (state == StateId.preAttack || state == StateId.attack)
            {
                int skillId = playerObject.skillController.GetCurrentSkillServerId();
                s_role_skill_data_info.s_role_skill_data_info_data skillData = s_role_skill_data_info.GetDataById(skillId);
                if (skillData.durationMP > 0)
                {
                    ActorAction.StopMove(skillHoldResponse.role_id, playerObject.Position, playerObject.Rotation);
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // AI 28
        static public void SendAIControl(long netId, string message)
        {
            // Sends a net id and a free-form message string. The matching response passes that
            // string to the object's aiMgr.FinishAIControl.
            Debuger.Log("SendAIControl : " + netId + " , " + message);
            raid.AiControl aiControl = new raid.AiControl();
            aiControl.id = netId;
            aiControl.msg = message;

            byte[] data = aiControl.GetByteFromProtoBuf();

            NetMsg netMsg = new NetMsg(1.MsgIdSplice(28), data);
            App.game.netMgr.SendMsg(netMsg);
        }

        static public void ResponseAIControl(NetMsg msg)
        {
            raid.AiControl aiControl = msg.Value.DeserializeProtobuf<raid.AiControl>();

            Debuger.Log("ResponseAIControl : " + aiControl.id + " , " + aiControl.msg);

            PlayerObject playerObject = ObjectContainer.GetPlayerObject(aiControl.id);
            if (playerObject != null && playerObject.aiMgr != null)
            {
                playerObject.aiMgr.FinishAIControl(aiControl.msg);
            }
        }
        #region 5.25增加机制，技能释放完毕之后通知服务器避免出现动作播完下一个动作没出的情况

        /// <summary>
        /// Puts the caller's attacker object straight into the message, whereas SendPlayerDamage
        /// copies its actors.
        /// </summary>
        static public void SendSkillOver(lib.Actor attacker,int skillId)
        {
            Debuger.Log("SendskillOver" );
            raid.SkillOver skillOver = new raid.SkillOver();
            skillOver.actor = attacker;
            skillOver.skill_id = skillId;
            byte[] data = skillOver.GetByteFromProtoBuf();
            NetMsg netMsg = new NetMsg(1.MsgIdSplice(36), data);

            App.game.netMgr.SendMsg(netMsg);
        }


        #endregion
    }
}
