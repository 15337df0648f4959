/*
 * Builds and sends profile-related protobuf requests and handles their replies, copying server
 * values into App.game.localUserData and opening or refreshing UI frames. Each Send method
 * serializes a body with SysUtil.GetByteFromProtoBuf, wraps it in a NetMsg whose id comes from
 * SysUtil.MsgIdSplice, and passes it to App.game.netMgr. The matching Response method deserializes
 * msg.Value into the response type. Many requests call ConnectingFrame.StartConnect, and their
 * responses call ConnectingFrame.EndConnect, so the two halves bracket one round trip.
 * ResponseSync is the push path that keeps currencies, level and combat power current and records
 * per-sync gains for tips. ResponseMenuInfo rebuilds the menu list and the main city icons.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Seed
{
	/// <summary>
	/// Every member is static, so each handler works on global singletons such as App.game and the
	/// frames' Instance fields, not on per-object state.
	/// </summary>
	internal class MsgProfile
	{
        /// <summary>
        /// Set to true each time SendGetUserInfo runs; no method of this class reads it or sets it
        /// to false.
        /// </summary>
        public static bool SendStatistic = true;

        /// <summary>
        /// 发送查看玩家信息消息
        /// </summary>
        /// <param name="netId"></param>
        public static void SendProfileInfo(long netId = -1)
        {
            // Starts the connecting indicator; ResponseProfileInfo ends it with
            // ConnectingFrame.EndConnect after the frame has been filled.
            ConnectingFrame.StartConnect(string.Empty);
            profile.ProfileInfo body = new profile.ProfileInfo();
            // role_id is written only for another player's id. For the default -1 and for the
            // local UserID the body stays empty, so SendProfileInfo() and SendProfileInfo(UserID)
            // send the same message.
            if (netId != -1 && netId != App.game.localUserData.UserID)
            {
                body.role_id = netId;
            }
            // The message id is built from two small numbers by SysUtil.MsgIdSplice. Most requests
            // in this class pass 10 as the first argument with a different second argument each;
            // SendFeedback passes 0.
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 0), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendProfileInfo " + netId);
        }
        /// <summary>
        /// 查看玩家信息回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseProfileInfo(NetMsg msg)
        {
            profile.ProfileInfoResponse resp = SysUtil.DeserializeProtobuf<profile.ProfileInfoResponse>(msg.Value);
            // An open profile frame is refilled in place. Otherwise the frame is registered and
            // shown first, and the code then relies on ProfileFrame.Instance being non-null before
            // initProfile is called.
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.initProfile(resp);
            }
            else
            {
                ProfileFrame.Register();
                App.game.guiMgr.ShowFrame("Profile", false);
                ProfileFrame.Instance.initProfile(resp);
            }
            // Runs on both branches, so the indicator started by SendProfileInfo always ends once
            // a reply is handled.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseProfileInfo " + resp.friend_relation_level);
        }
        /// <summary>
        /// 获取体力消息
        /// </summary>
        public static void SendGetStamina()
        {
            // Unlike most requests here, this one shows no connecting indicator, and
            // ResponseGetStamina does not end one.
            profile.GetStamina body = new profile.GetStamina();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 2), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendGetStamina");
        }
        /// <summary>
        /// 获取体力回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseGetStamina(NetMsg msg)
        {
            profile.GetStaminaResponse resp = SysUtil.DeserializeProtobuf<profile.GetStaminaResponse>(msg.Value);
            // Stamina is stored only when the main player info frame exists. When that frame is
            // null, the reply is only logged, and localUserData.Stamina keeps its previous value.
            if (MainPlayerInfoFrame.Instance != null)
            {
                MainPlayerInfoFrame.Instance.setStamina(resp.stamina);
                // recover_time is turned into a float by multiplying it by 1.0f before it is
                // stored in the frame's recoverTime.
                MainPlayerInfoFrame.Instance.recoverTime = resp.recover_time * 1.0f;
                App.game.localUserData.Stamina = resp.stamina;
            }
            Debuger.Log("ResponseGetStamina: " + resp.stamina + " , " + resp.recover_time);
        }
        /// <summary>
        /// 网络查看体力购买
        /// </summary>
        public static void SendFindStaminaBuy(bool needtip=true)
        {
            // When needtip is true and BagMgr reports that a tip is needed, StaminaTipsFrame is
            // shown instead and no request is sent. Passing false skips this check and goes
            // straight to the server.
            if (needtip && BagMgr.Instance.IsNeedStaminaTips())
            {
                StaminaTipsFrame.Register(true);
                return;
            }
            // Paired with the EndConnect at the end of ResponseFindStaminaBuy. The early return
            // above skips both calls.
            ConnectingFrame.StartConnect(string.Empty);
            profile.FindStaminaBuy body = new profile.FindStaminaBuy();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 11), buffer);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// 网络查看体力购买回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseFindStaminaBuy(NetMsg msg)
        {
            profile.FindStaminaBuyResponse resp = SysUtil.DeserializeProtobuf<profile.FindStaminaBuyResponse>(msg.Value);
            // The buy frame is registered and shown on every reply before Init receives
            // resp.number, the value the server returned for the purchase query.
            StaminaBuyFrame.Register();
            App.game.guiMgr.ShowFrame("StaminaBuy", false);
            StaminaBuyFrame.Instance.Init(resp.number);
            ConnectingFrame.EndConnect();
        }
        /// <summary>
        /// 网络购买体力
        /// </summary>
        public static void SendStaminaBuy()
        {
            // Ended by ResponseStaminaBuy, which calls EndConnect whether the purchase succeeded
            // or not.
            ConnectingFrame.StartConnect(string.Empty);
            profile.StaminaBuy body = new profile.StaminaBuy();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 13), buffer);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// 网络购买体力回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseStaminaBuy(NetMsg msg)
        {
            profile.StaminaBuyResponse resp = SysUtil.DeserializeProtobuf<profile.StaminaBuyResponse>(msg.Value);
            // When state is false, only EndConnect runs. On success the buy frame is closed if it
            // is open, and the team room list is refreshed from localUserData.Stamina. That field
            // is not written here, so it holds whatever ResponseGetStamina or a Stamina sync last
            // stored.
            if (resp.state)
            {
                if (StaminaBuyFrame.Instance != null)
                {
                    StaminaBuyFrame.UnRegister();
                }
                if (TeamRoomListFrame.Instance != null)
                {
                    TeamRoomListFrame.Instance.SetHasStamina(App.game.localUserData.Stamina);
                }
            }
            ConnectingFrame.EndConnect();
        }

        /// <summary>
        /// 获取自己民称等信息
        /// </summary>
        public static void SendGetUserInfo()
        {
            // SendStatistic is reset to true before the user info request goes out.
            SendStatistic = true;
            profile.GetUserInfo body = new profile.GetUserInfo();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 4), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendGetUserInfo");
        }
        /// <summary>
        /// 获取自己民称等信息回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseGetUserInfo(NetMsg msg)
        {
            profile.GetUserInfoResponse resp = SysUtil.DeserializeProtobuf<profile.GetUserInfoResponse>(msg.Value);
            
            // Copies the server snapshot into localUserData field by field. Fields whose response
            // type differs are converted with explicit (int) casts.
            App.game.localUserData.Coin = resp.coin;
            App.game.localUserData.Level = resp.level;
            App.game.localUserData.Exp = resp.exp;
            // ExpMax is looked up in the s_exp_info table by the new level, and .exp is read from
            // the result directly. The table therefore needs a row for every level the server can
            // send.
            App.game.localUserData.ExpMax = s_exp_info.GetDataById(resp.level).exp;
            App.game.localUserData.Diaminds_Blue = resp.diamonds_blue;
            App.game.localUserData.Diaminds_Red = resp.diamonds_red;
            App.game.localUserData.Honor = resp.honor;
            App.game.localUserData.Essence = resp.essence;
            App.game.localUserData.Vip = resp.vip_level;
            App.game.localUserData.CombatPower = resp.combat_power;
            App.game.localUserData.PetCombatPower = resp.pet_combat;
            App.game.localUserData.Denounce = resp.denounce;
            App.game.localUserData.PetSoul = (int)resp.pet_soul;
            App.game.localUserData.WordsSoul = resp.words_soul;
            App.game.localUserData.CrossExperience = (int)resp.cross_experience;
            App.game.localUserData.MedicineNum = resp.potion_number;
            App.game.localUserData.MedicineRecover = resp.potion_escape_time;
            App.game.localUserData.MedicineAutoPurchase = resp.potion_auto_diamond;
            // Records SysUtil.NowTicks() at the same moment MedicineRecover is copied, so the
            // stored remaining time is paired with the time it was received.
            App.game.localUserData.MedicineRecoverStamp = SysUtil.NowTicks();
            App.game.localUserData.Crystal = (int)resp.spar;
            App.game.localUserData.MyGuildId = (int)resp.group_id;
            // wingLv is taken from the response only once guide key 1 is in ComplatedGuide.
            // Otherwise the previous wingLv is kept.
            if (App.game.guideMgr.ComplatedGuide.ContainsKey(1))
            {
                App.game.localUserData.wingLv = resp.wing_id;
            }
            // Both collections are cleared before they are refilled, so a repeated snapshot
            // replaces the earlier data instead of appending to it.
            App.game.localUserData.owePetId.Clear();
            App.game.localUserData.gildData.Clear();
            // With exactly six entries, each entry is added under its position_type. With any
            // other count, keys 1 to 6 are first seeded with 0 and then overwritten by the entries
            // present. For example, a list holding only position 3 at level 5 yields 1:0, 2:0,
            // 3:5, 4:0, 5:0, 6:0.
            if (resp.gild_list.Count == 6)
            {
                for (int i = 0; i < resp.gild_list.Count; i++)
                {
                    App.game.localUserData.gildData.Add((int)resp.gild_list[i].position_type, resp.gild_list[i].level);
                }
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    App.game.localUserData.gildData.Add(i+1, 0);
                }

                for (int i = 0; i < resp.gild_list.Count; i++)
                {
                    App.game.localUserData.gildData[(int)resp.gild_list[i].position_type] = resp.gild_list[i].level;
                }
            }

            // Pet ids are appended in the server's order. ResponsePetCombat later adds ids missing
            // from this list.
            for (int i = 0; i < resp.pets.Count; i++)
            {
                App.game.localUserData.owePetId.Add(resp.pets[i]);
            }
            // Resource entries are matched by id: 20 sets omniSpirit, 21 sets omniFragment and 28
            // sets activityStamina. Any other id is ignored here.
            foreach (profile.GetUserInfoResponse.Resource res in resp.resource)
            {
                switch (res.id)
                {
                    case 20:
                        App.game.localUserData.omniSpirit = (int)res.value;
                        break;
                    case 21:
                        App.game.localUserData.omniFragment = (int)res.value;
                        break;
                    case 28:
                        App.game.localUserData.activityStamina = (int)res.value;
                        break;
                }
            }
            // Runs after every field is stored, so the platform entry call and the combat power
            // report both see the new values.
            PlatformHelper.EnterServer();
            PlatformStatistics.GainCombatPower(App.game.localUserData.CombatPower);
        }

        /// <summary>
        /// 数据同步推送消息回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseSync(NetMsg msg)
        {
            // Each push carries one sync type. The switch updates the matching localUserData field
            // and, for most currencies, a change field that holds the gain, or 0 when the source
            // is excluded or the value did not rise.
            profile.Sync resp = SysUtil.DeserializeProtobuf<profile.Sync>(msg.Value);
            // Cases that record a visible gain set this flag. After the switch, a single
            // ObtainTipsFrame.RetisterProps call shows the gains, so one sync triggers at most one
            // props tip.
            bool pushCommonflag = false;
            switch (resp.type)
            {
                case profile.Sync.SyncType.Sprite:
                    // Sprite syncs only queue a text tip built from the s_jingling_info name. An
                    // unknown resource_id returns null, and nothing is shown.
                    s_jingling_info.s_jingling_info_data data = s_jingling_info.GetDataById(resp.resource_id);
                    if (data != null)
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000315, new string[] { App.game.multiLangMgr.GetText(data.name) }));
                    }
                    break;
                case profile.Sync.SyncType.Resource:
                    // Generic resources are first handed to SyncResourceLogic. Ids 20, 21, 23, 24,
                    // 25 and 28 are then also mirrored into localUserData; 26, 27 and any other id
                    // change no field here.
                    SyncResourceLogic.Instance.Sync(resp.resource_id, resp.value, resp.change, resp.from);
                    switch (resp.resource_id)
                    {
                        case 20:
                            App.game.localUserData.omniSpirit = (int)resp.value;
                            break;
                        case 21:
                            App.game.localUserData.omniFragment = (int)resp.value;
                            break;
                        case 23:
                            App.game.localUserData.WorldBossStamina = (int)resp.value;
                            break;
                        case 24:
                            App.game.localUserData.singleSamsaraStamina = (int)resp.value;
                            break;
                        case 25:
                            App.game.localUserData.multiSamsaraStamina = (int)resp.value;
                            break;
                        case 26:
                            break;
                        case 27:
                            break;
                        case 28:
                            App.game.localUserData.activityStamina = (int)resp.value;
                            break;
                        default:
                            break;
                    }
                    // A resource tip is queued only when change is positive, the scene is the NPC
                    // scene, and none of the sweet, treasure or task talk frames is open. Resource
                    // id 22 never gets this tip.
                    if (resp.change > 0 && App.game.sceneMgr.State is NpcSceneState && SweetFrame.Instance == null && JPTreasureFrame.Instance == null && TaskTalkFrame.Instance == null && resp.resource_id != 22)
                    {
                        ObtainTipsFrame.AddTipData(new TipData() { itemid = resp.resource_id, type = 17, value = resp.change, count = (int)resp.value, desc = string.Empty });
                        ObtainTipsFrame.RegisterTips();
                    }
                    break;
                case profile.Sync.SyncType.Level:
                    // Level is written before Levelup and TaskMgr run, so both see the new level.
                    // ExpMax is then refreshed from s_exp_info for the same level.
                    App.game.localUserData.Level = (int)resp.value;
                    Levelup();
                    if (TaskMgr.Instance != null)
                    {
                        TaskMgr.Instance.UpdateLevelup(App.game.localUserData.Level);
                    }
                    App.game.localUserData.ExpMax = s_exp_info.GetDataById((int)resp.value).exp;
                    // The level-up sound plays only in the NPC scene. The platform extra data call
                    // below runs in every scene.
                    if (App.game.sceneMgr.State is NpcSceneState)
                    {
                        App.game.guiMgr.PlayMenuSound("PlayerLevelUp");
                    }
                    PlatformHelper.SetExtData("levelUp");
                    break;
                case profile.Sync.SyncType.Exp:
                    // A gain is recorded only when the source is neither TASK_SUBMIT nor
                    // ROLE_LEVELUP and the new value exceeds the stored one. For example, a stored
                    // Exp of 1200 and a push of 1500 from another source give changeExp 300 and a
                    // props tip. The same push from TASK_SUBMIT gives changeExp 0. The difference
                    // is taken before Exp is overwritten.
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.Exp > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeExp = (int)resp.value - App.game.localUserData.Exp;
                    }
                    else
                    {
                        App.game.localUserData.changeExp = 0;
                    }
                    App.game.localUserData.Exp = (int)resp.value;
                    break;
                case profile.Sync.SyncType.Gold:
                    // Gold also records no gain while SweetFrame is open or when the source is
                    // GIFT_GOLDDRAW. Coin is assigned resp.value without a cast, and the
                    // difference is taken in the same type.
                    if (SweetFrame.Instance== null && resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && resp.from != SyncSource.GIFT_GOLDDRAW && (resp.value - App.game.localUserData.Coin) > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeCoin = resp.value - App.game.localUserData.Coin;
                    }
                    else
                    {
                        App.game.localUserData.changeCoin = 0;
                    }
                    App.game.localUserData.Coin = resp.value;
                    // A balance of zero or below sends a placement event with a fixed label
                    // through PlatformHelper.SendTJPlacement.
                    if (App.game.localUserData.Coin <= 0)
                    {
                        PlatformHelper.SendTJPlacement("Insufficient Currency");
                    }
                    break;
                case profile.Sync.SyncType.RedDiamond:
					// Red diamonds record a change for every source except 150001. Unlike the
					// other currencies, the difference is not tested for being positive, so a drop
					// from 500 to 450 stores changeDiamonds_Red -50 and still sets pushCommonflag.
					if(resp.from != 150001)
					{
						App.game.localUserData.changeDiamonds_Red = resp.value - App.game.localUserData.Diaminds_Red;
						pushCommonflag = true;
					}
					else
					{
						App.game.localUserData.changeDiamonds_Red = 0;
					}
                    App.game.localUserData.Diaminds_Red = resp.value;
                    break;
                case profile.Sync.SyncType.BlueDiamond:
                    // Blue diamonds record no gain for the TASK_SUBMIT, ROLE_LEVELUP and
                    // PAYMENT_DIAMOND sources or when the value did not rise. The difference is
                    // stored before Diaminds_Blue is overwritten, so the tips below can show the
                    // gained amount.
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && resp.from != SyncSource.PAYMENT_DIAMOND && (resp.value - App.game.localUserData.Diaminds_Blue) > 0)
                    {
                        App.game.localUserData.changeDiaminds_Blue = resp.value - App.game.localUserData.Diaminds_Blue;
                        // The three privilege card sources each queue their own localized text tip
                        // with the gained amount and leave pushCommonflag false. Every other
                        // source uses the shared props tip instead.
                        if (resp.from == SyncSource.GIFT_PRIVILEGECARD_1)
                        {
                            //成功领取%1水晶
                            string str = App.game.multiLangMgr.GetText("hint_privileged_card_award0", new string[] { App.game.localUserData.changeDiaminds_Blue.ToString() }); 
                            ObtainTipsFrame.AddStringTip(str);
                        }
                        else if (resp.from == SyncSource.GIFT_PRIVILEGECARD_2)
                        {
                            //成功领取%1特权水晶
                            string str = App.game.multiLangMgr.GetText("hint_privileged_card_award1", new string[] { App.game.localUserData.changeDiaminds_Blue.ToString()});
                            ObtainTipsFrame.AddStringTip(str);
                        }
                        else if (resp.from == SyncSource.GIFT_PRIVILEGECARD_3)
                        {
                            //成功领取%1永久水晶
                            string str = App.game.multiLangMgr.GetText("hint_privileged_card_award2", new string[] { App.game.localUserData.changeDiaminds_Blue.ToString() });
                            ObtainTipsFrame.AddStringTip(str);
                        }
                        else
                        {
                            pushCommonflag = true;
                        }
                        // These frame refreshes run only on the gain path. When the value falls or
                        // the source is excluded, the world boss and boss team displays are not
                        // touched by this sync.
                        if (WorldBossFrame.Instance != null)
                        {
                            WorldBoss.Instance.staminaNum.text = resp.value.ToString();
                        }
                        if (BossTeamFrame.Instance != null)
                        {
                            BossTeamFrame.Instance.setStrengthBar((int)resp.value);
                        }
                    }
                    else
                    {
                        App.game.localUserData.changeDiaminds_Blue = 0;
                    }
                    App.game.localUserData.Diaminds_Blue = resp.value;
                    // As with gold, a non-positive balance sends a fixed-label placement event.
                    if (App.game.localUserData.Diaminds_Blue <= 0)
                    {
                        PlatformHelper.SendTJPlacement("Out of Gold");
                    }
                    break;
                case profile.Sync.SyncType.Honor:
                    // Honor is copied as is, with no change tracking and no tip.
                    App.game.localUserData.Honor = (int)resp.value;
                    break;
                case profile.Sync.SyncType.Essence:
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.Essence > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeEssence = (int)resp.value - App.game.localUserData.Essence;
                    }
                    else
                    {
                        App.game.localUserData.changeEssence = 0;
                    }
                    App.game.localUserData.Essence = (int)resp.value;
                    break;
                case profile.Sync.SyncType.Denounce:
                    // The rise is checked against the stored Denounce, but the recorded gain is
                    // the server's resp.change rather than the computed difference.
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.Denounce > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeDenounce = resp.change;
                    }
                    else
                    {
                        App.game.localUserData.changeDenounce = 0;
                    }
                    App.game.localUserData.Denounce = (int)resp.value;
                    break;
                case profile.Sync.SyncType.PetSoul:
                    // Same pattern as Exp: excluded sources or a non-rising value give a change of
                    // 0, and the difference is taken before the field is overwritten.
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.PetSoul > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changePetSoul = (int)resp.value - App.game.localUserData.PetSoul;
                    }
                    else
                    {
                        App.game.localUserData.changePetSoul = 0;
                    }
                    App.game.localUserData.PetSoul = (int)resp.value;
                    break;
                case profile.Sync.SyncType.WordsSoul:
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.WordsSoul > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeWordsSoul = (int)resp.value - App.game.localUserData.WordsSoul;
                    }
                    else
                    {
                        App.game.localUserData.changeWordsSoul = 0;
                    }
                    App.game.localUserData.WordsSoul = (int)resp.value;
                    break;
                case profile.Sync.SyncType.CrossExperience:
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.CrossExperience > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeCrossExperience = (int)resp.value - App.game.localUserData.CrossExperience;
                    }
                    else
                    {
                        App.game.localUserData.changeCrossExperience = 0;
                    }
                    App.game.localUserData.CrossExperience = (int)resp.value;
                    break;
                case profile.Sync.SyncType.Stamina:
                    // Same gain rule as Exp. After the update, a stamina of zero or below sends a
                    // fixed-label placement event.
                    if (resp.from != SyncSource.TASK_SUBMIT && resp.from != SyncSource.ROLE_LEVELUP && (int)resp.value - App.game.localUserData.Stamina > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeStamina = (int)resp.value - App.game.localUserData.Stamina;
                    }
                    else
                    {
                        App.game.localUserData.changeStamina = 0;
                    }
                    App.game.localUserData.Stamina = (int)resp.value;
                    if (App.game.localUserData.Stamina <= 0)
                    {
                        PlatformHelper.SendTJPlacement("Out of Energy");
                    }
                    break;
                case profile.Sync.SyncType.AddCombat:
                    // AddCombat treats resp.value as an increment. The old total is saved in
                    // power, the value is added, and the tip shows old and new. For example, 5000
                    // plus a pushed 120 shows 5000 to 5120, and the new total is also reported
                    // through PlatformStatistics.
                    int power = App.game.localUserData.CombatPower;
                    App.game.localUserData.CombatPower += (int)resp.value;
                    PlatformStatistics.GainCombatPower(App.game.localUserData.CombatPower);
					
                    // The tip is suppressed in battle scenes and while the pet defend or treasure
                    // frame is open. An existing FightTip is reused; otherwise it is registered
                    // and shown first, so Instance is set before ShowTip. SetHead receives 1 here
                    // and 2 in the pet combat case.
                    if (!(App.game.sceneMgr.State is BattleSceneState) && PetDefendFrame.Instance==null && JPTreasureFrame.Instance == null)
                    {
                        if (FightTipFrame.Instance == null)
                        {
                            FightTipFrame.Register(false);
                            App.game.guiMgr.ShowFrame("FightTip", false);
                            FightTipFrame.Instance.ShowTip(power, App.game.localUserData.CombatPower);
                            FightTipFrame.Instance.SetHead(1);
                        }
                        else
                        {
                            FightTipFrame.Instance.ShowTip(power, App.game.localUserData.CombatPower);
                            FightTipFrame.Instance.SetHead(1);
                        }
                    }
                    break;
                case profile.Sync.SyncType.petCombat:
                    // Pet combat is applied only when resp.change is nonzero. The pushed value is
                    // then added to PetCombatPower as in AddCombat, and the tip is suppressed
                    // while PetFrame is open instead of PetDefendFrame.
                    if (resp.change != 0)
                    {
                        int petPower = App.game.localUserData.PetCombatPower;
                        App.game.localUserData.PetCombatPower += (int)resp.value;
                        if (!(App.game.sceneMgr.State is BattleSceneState) && PetFrame.Instance == null && JPTreasureFrame.Instance == null)
                        {
                            if (FightTipFrame.Instance == null)
                            {
                                FightTipFrame.Register(false);
                                App.game.guiMgr.ShowFrame("FightTip", false);
                                FightTipFrame.Instance.ShowTip(petPower, App.game.localUserData.PetCombatPower);
                                FightTipFrame.Instance.SetHead(2);
                            }
                            else
                            {
                                FightTipFrame.Instance.ShowTip(petPower, App.game.localUserData.PetCombatPower);
                                FightTipFrame.Instance.SetHead(2);
                            }
                        }
                    }
                    break;
                case profile.Sync.SyncType.Spar://灵晶货币
                    // Spar excludes only TASK_SUBMIT from the gain check. ROLE_LEVELUP gains are
                    // recorded here, unlike in the other currencies.
                    if (resp.from != SyncSource.TASK_SUBMIT && (int)resp.value - App.game.localUserData.Crystal > 0)
                    {
                        pushCommonflag = true;
                        App.game.localUserData.changeCrystal = (int)resp.value - App.game.localUserData.Crystal;
                    }
                    else
                    {
                        App.game.localUserData.changeCrystal = 0;
                    }
                    App.game.localUserData.Crystal = (int)resp.value;
                    break;
                case profile.Sync.SyncType.QUICKLY_POTION:
                    // Potion syncs queue a tip only when the source is ITEM_USE, using the
                    // s_item_info name for resource_id. No localUserData field changes in this
                    // case.
                    if (resp.from == SyncSource.ITEM_USE)
                    {
                        //获得恢复药剂 1
                        ObtainTipsFrame.AddTipData(new TipData() { itemid = resp.resource_id, type = 5, value = resp.change, count = resp.change, desc = App.game.multiLangMgr.GetText(s_item_info.GetDataById(resp.resource_id).name) });
                        ObtainTipsFrame.RegisterTips();
                    }
                    break;
                default:
                    break;
            }
            if (pushCommonflag)
            {
                ObtainTipsFrame.RetisterProps();
            }

            // Every callback in syncLabList is called with the sync type and a label value. The
            // label is resource_id for Resource syncs, 3 for RedDiamond and 0 otherwise. labValue
            // does not depend on i, so each callback receives the same pair.
            for (int i = 0; i < App.game.localUserData.syncLabList.Count; i++)
            {
                int labValue = 0;
                if (resp.type == profile.Sync.SyncType.Resource)
                {
                    labValue = resp.resource_id;
                }
                if (resp.type == profile.Sync.SyncType.RedDiamond)
                {
                    labValue = 3;
                }
                App.game.localUserData.syncLabList[i](resp.type, labValue);
            }
            Debuger.Log("ResponseSync : " + resp.type);
        }
        /// <summary>
        /// 发送意见反馈
        /// </summary>
        /// <param name="type"></param>
        /// <param name="content"></param>
        public static void SendFeedback(int type, string content)
        {
            ConnectingFrame.StartConnect(string.Empty);
            shared.Feedback body = new shared.Feedback();
            // The caller's type index is shifted by one to form the enum value, so index 0 becomes
            // FeedbackType 1.
            body.type = (shared.Feedback.FeedbackType)(type + 1);
            body.content = content;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            // Uses MsgIdSplice(0, 4), unlike the profile requests that pass 10 first.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(0, 4), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFeedback");
        }
        /// <summary>
        /// 意见反馈回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseFeedback(NetMsg msg)
        {
            // FeedbackFrame.Instance is used without a null check, so the feedback frame is
            // expected to still be open when the reply arrives.
            FeedbackFrame.Instance.Reset();
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("appreciate_feedback"), string.Empty, null, false);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFeedback");
        }

        private static void Levelup()
        {
            // Called only from the Level sync, after Level has been updated. It sets levelupFlag
            // and rechecks equipment strengthening. In the NPC scene it also re-inits level-up
            // state, reloads the city portals and refreshes the local player's level label with
            // the new Level.
            App.game.localUserData.levelupFlag = true;
            EquipMgr.HaveCanStrengthEquip();
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState.InitLevelup(false);
                (App.game.sceneMgr.State as NpcSceneState).ReloadCityProtal();
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.AddActorLevel(App.game.localUserData.UserID, "Lv." + App.game.localUserData.Level, UnityEngine.Color.white);
                }
            }
        }

        /// <summary>
        /// 获取玩家菜单信息
        /// </summary>
        public static void SendMenuInfo()
        {
            // Outside guide processing, all frames are disabled while the menu request is pending.
            // ResponseMenuInfo re-enables them under the same condition.
            if (!App.game.guideMgr.isProcessing)
            {
                App.game.guiMgr.EnableALlFrames(false);
            }
            profile.MenuInfo body = new profile.MenuInfo();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 7), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendMenuInfo");
        }
        /// <summary>
        /// Written by SendFindProfileReport and read by ResponseFindProfileReport to choose how the
        /// reply is shown. Only the latest request's value is kept.
        /// </summary>
        private static int findProfileReportCondition;
        /// <summary>
        /// 获取玩家菜单信息回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseMenuInfo(NetMsg msg)
        {
            if (!App.game.guideMgr.isProcessing)
            {
                App.game.guiMgr.EnableALlFrames(true);
            }
            Debuger.Log("ResponseMenuInfo");
            // msg may be null. In that case no server data is read, MenuList is kept as is, and
            // bFindEnd is set so the icons are rebuilt from the current list.
            profile.MenuInfoResponse resp = null;
            if (msg != null)
            {
                resp = SysUtil.DeserializeProtobuf<profile.MenuInfoResponse>(msg.Value);
            }

            // Snapshot of the menu list before this reply. After the list is replaced, entries
            // whose id is missing from this snapshot are treated as new and inserted as icons.
            List<MenuInfo> curMenuInfoList = new List<MenuInfo>();
            for (int i = 0, length = App.game.localUserData.menuMgr.MenuList.Count; i < length; i++)
            {
                curMenuInfoList.Add(App.game.localUserData.menuMgr.MenuList[i]);
            }
            bool bFindEnd = false;
            if (msg != null)
            {
                // The list is rebuilt from the server entries in order. curMenuId counts only the
                // entries actually added, so it indexes the entry just appended even when earlier
                // ids were skipped.
                App.game.localUserData.menuMgr.MenuList.Clear();
                int curMenuId = 0;
                for (int i = 0, length = resp.list.Count; i < length; i++)
                {
                    s_menu_info.s_menu_info_data s_menu_data = s_menu_info.GetDataById(resp.list[i].id);
                    // Ids missing from the s_menu_info table are logged and dropped, so they never
                    // reach MenuList.
                    if (s_menu_data == null)
                    {
                        Debuger.Log("error menu list for server info id is " + resp.list[i].id);
                        continue;
                    }
                    // The targetReward count is stored before the platform check below, so it is
                    // kept even if a later condition were to skip the entry.
                    if ("targetReward" == s_menu_data.function)
                    {
                        App.game.localUserData.menuMgr.SetMenuInfoNum("targetReward", resp.list[i].number);
                    }
                    // Platform entries are dropped when PlatformDefine.show_usercenter is false.
                    if ("platform" == s_menu_data.function && !PlatformDefine.show_usercenter)
                    {
                        continue;
                    }
                    if ("Activity" == s_menu_data.function)
                    {
                        // Any value other than -1 starts the online award countdown with that
                        // value as the number of seconds.
                        if (resp.list[i].value != -1)
                        {
                            OnlineAwardModule.Instance.SetCountdownSeconds(resp.list[i].value);
                            OnlineAwardModule.Instance.StartCountdown();
                        }
                    }
                    App.game.localUserData.menuMgr.MenuList.Add(new MenuInfo(resp.list[i].id, resp.list[i].number, resp.list[i].value, string.Empty));
                    // The side fields are set from the entry just appended: pet free time, secret
                    // shop time, the recharge display flag and, independently, the guild remaining
                    // times.
                    if ("pet" == App.game.localUserData.menuMgr.MenuList[curMenuId].Function)
                    {
                        App.game.localUserData.petFreeTime = resp.list[i].value;
                    }
                    else if ("secretShop" == App.game.localUserData.menuMgr.MenuList[curMenuId].Function)
                    {
                        App.game.localUserData.SecretShopTime = resp.list[i].value;
                    }
                    else if ("recharge" == App.game.localUserData.menuMgr.MenuList[curMenuId].Function)
                    {
                        App.game.localUserData.isDisplayRecharge = 1;
                    }
                    if ("guild" == App.game.localUserData.menuMgr.MenuList[curMenuId].Function)
                    {
                        MyGuildFrame.guildRemainTimes = resp.list[i].value;
                    }
                    curMenuId++;
                }
            }
            else
            {
                bFindEnd = true;
            }
            // On the first reply the snapshot is empty. It is then filled from the new list, and
            // bFindEnd forces a full icon build. The later new-entry loop finds every id already
            // in the snapshot and adds nothing.
            if (curMenuInfoList.Count <= 0)
            {
                bFindEnd = true;
                for (int i = 0, length = App.game.localUserData.menuMgr.MenuList.Count; i < length; i++)
                {
                    curMenuInfoList.Add(App.game.localUserData.menuMgr.MenuList[i]);
                }
            }
            bool flag = false;
            // All icon work needs MainCityFunc. Without it, no icons change and flag stays false,
            // so no closed-mail query is made.
            if (MainCityFunc.Instance != null)
            {
                bool bDisplayHint = false;
                // A full build walks the snapshot and places each entry by its table area (0, 1,
                // 2, 3 or 5), appending at the current end of that area's list, then opens the
                // menu. Otherwise only the guide events are refreshed.
                if (bFindEnd)
                {
                    for (int i = 0, length = curMenuInfoList.Count; i < length; i++)
                    {
                        s_menu_info.s_menu_info_data tempMenuData = s_menu_info.GetDataById(curMenuInfoList[i].Id);
                        if (tempMenuData == null)
                            continue;
                        if (tempMenuData.function == "mail")
                        {
                            flag = true;
                        }
                        // The hint comes from MenuMgr.JudgesDisplayHint, except for guild, whose
                        // hint is on exactly when guildRemainTimes is above zero.
                        bDisplayHint = MenuMgr.JudgesDisplayHint(tempMenuData.id, curMenuInfoList[i].Num);
                        if (tempMenuData.function == "guild")
                        {
                            if (MyGuildFrame.guildRemainTimes > 0)
                            {
                                bDisplayHint = true;
                            }
                            else
                            {
                                bDisplayHint = false;
                            }
                        }
                        if (tempMenuData.area == 0)
                        {
                            MainCityFunc.Instance.AddItemToArea1(MainCityFunc.Instance.Arealist1.Count, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, false, false, bDisplayHint, tempMenuData.hint_type, App.game.localUserData.menuMgr.MenuList[i].LeftTime == -1 ? string.Empty : OnlineAwardModule.Instance.GetLeftTime());
                        }
                        else if (tempMenuData.area == 1)
                        {
                            // Areas 1 and 2 skip entries whose battle_display is 0 while the scene
                            // is in the GOPrepare state.
                            if (App.game.sceneMgr.State is GOPrepareSceneState && tempMenuData.battle_display == 0)
                            {
                                continue;
                            }
                            MainCityFunc.Instance.InitItemToArea2(MainCityFunc.Instance.AllArealist2.Count, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, bDisplayHint, tempMenuData.isAlwayShow == 1);
                        }
                        else if (tempMenuData.area == 2)
                        {
                            if (App.game.sceneMgr.State is GOPrepareSceneState && tempMenuData.battle_display == 0)
                            {
                                continue;
                            }
                            MainCityFunc.Instance.InitItemToArea3(MainCityFunc.Instance.AllArealist3.Count, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, bDisplayHint, tempMenuData.isAlwayShow == 1);
                        }
                        else if (tempMenuData.area == 3)
                        {
                            MainCityFunc.Instance.AddItemToArea4(MainCityFunc.Instance.Arealist4.Count, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, false, bDisplayHint, tempMenuData.hint_type);
                        }
                        else if (tempMenuData.area == 5)
                        {
                            MainCityFunc.Instance.AddItemToArea5(MainCityFunc.Instance.Arealist5.Count, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, false, bDisplayHint, tempMenuData.hint_type);
                        }
                    }
                    MainCityFunc.Instance.OpenMenu();
                }
                else
                {
                    MainCityFunc.Instance.RefreshGuideEvent();
                }

                // Incremental step: each id in the new list that is missing from the snapshot is
                // inserted. The position is the first index whose id is greater than the new id,
                // so a list sorted by id stays sorted. For example, area ids 101, 105, 110 and a
                // new 107 stop at j = 2, placing 107 before 110; an id above all of them goes at
                // the end.
                for (int i = 0, length = App.game.localUserData.menuMgr.MenuList.Count; i < length; i++)
                {
                    if (!MenuMgr.MenuListContains(curMenuInfoList, App.game.localUserData.menuMgr.MenuList[i].Id))
                    {
                        s_menu_info.s_menu_info_data tempMenuData = s_menu_info.GetDataById(App.game.localUserData.menuMgr.MenuList[i].Id);
                        if (tempMenuData == null)
                            continue;
                        if (tempMenuData.area == 0)
                        {
                            int j = 0;
                            //插入 1
                            for (j = 0; j < MainCityFunc.Instance.Arealist1.Count; j++)
                            {
                                if (MainCityFunc.Instance.Arealist1[j].id > tempMenuData.id)
                                {
                                    break;
                                }
                            }
                            // Inserted items pass animation == 1, while the full build above
                            // passes false for the same argument.
                            MainCityFunc.Instance.AddItemToArea1(j, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, tempMenuData.animation == 1, false, MenuMgr.JudgesDisplayHint(tempMenuData.id, App.game.localUserData.menuMgr.MenuList[i].Num), tempMenuData.hint_type, App.game.localUserData.menuMgr.MenuList[i].LeftTime == -1 ? string.Empty : OnlineAwardModule.Instance.GetLeftTime());
                        }
                        else if (tempMenuData.area == 1)
                        {
                            int j = 0;
                            for (j = 0; j < MainCityFunc.Instance.AllArealist2.Count; j++)
                            {
                                if (MainCityFunc.Instance.AllArealist2[j].id > tempMenuData.id)
                                {
                                    break;
                                }
                            }
                            MainCityFunc.Instance.AddItemToArea2(j, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, MenuMgr.JudgesDisplayHint(tempMenuData.id, App.game.localUserData.menuMgr.MenuList[i].Num), tempMenuData.isAlwayShow == 1, tempMenuData.animation == 1);
                        }
                        else if (tempMenuData.area == 2)
                        {
                            int j = 0;
                            for (j = 0; j < MainCityFunc.Instance.AllArealist3.Count; j++)
                            {
                                if (MainCityFunc.Instance.AllArealist3[j].id > tempMenuData.id)
                                {
                                    break;
                                }
                            }
                            Debuger.LogError(" add item");
                            MainCityFunc.Instance.AddItemToArea3(j, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, MenuMgr.JudgesDisplayHint(tempMenuData.id, App.game.localUserData.menuMgr.MenuList[i].Num), tempMenuData.isAlwayShow == 1, tempMenuData.animation == 1);
                        }
                        else if (tempMenuData.area == 3)
                        {
                            int j = 0;                            
                            for (j = 0; j < MainCityFunc.Instance.Arealist4.Count; j++)
                            {
                                if (MainCityFunc.Instance.Arealist4[j].id > tempMenuData.id)
                                {
                                    break;
                                }
                            }
                            MainCityFunc.Instance.AddItemToArea4(j, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, false, MenuMgr.JudgesDisplayHint(tempMenuData.id, App.game.localUserData.menuMgr.MenuList[i].Num), tempMenuData.hint_type);
                        }
                        else if (tempMenuData.area == 5)
                        {
                            int j = 0;
                            for (j = 0; j < MainCityFunc.Instance.Arealist5.Count; j++)
                            {
                                if (MainCityFunc.Instance.Arealist5[j].id > tempMenuData.id)
                                {
                                    break;
                                }
                            }
                            MainCityFunc.Instance.AddItemToArea5(j, tempMenuData.id, App.game.multiLangMgr.GetText(tempMenuData.name), tempMenuData.icon, tempMenuData.special_name, tempMenuData.function, false, MenuMgr.JudgesDisplayHint(tempMenuData.id, App.game.localUserData.menuMgr.MenuList[i].Num), tempMenuData.hint_type);
                        }
                    }
                }
                // A positive SecretShopTime, set from the pet/secretShop entries above, shows the
                // secret shop; otherwise it is hidden.
                if (App.game.localUserData.SecretShopTime > 0)
                {
                    MainCityFuncFrame.Instance.InitSecretShop();
                }
                else
                {
                    MainCityFunc.Instance.SetSecretShow(false);
                }
            }
            // flag is true only when the full build met a mail entry. Only then are closed mails
            // queried.
            if (flag)
            {
                MsgMail.FindCloseMail();
            }
            App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", "map");
            App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", "battle");
            App.game.localUserData.menuMgr.ExcuteSpecialMenuHint();

            //---- 引导 初始化
            if (MainCityFunc.Instance != null && msg != null)
            {
                if (MainCityFunc.Instance.Ani_Bg.activeSelf == false)
                {
                    App.game.guideMgr.AutoDisplayFrame();
                }
            }

            // The package download frame is registered when CommonTools reports a download for the
            // current level.
            if (CommonTools.DownloadPackageByLevel(App.game.localUserData.Level))
            {
                PackageDownLoadFrame.Register();
            }
            // Hints are replaced only when a reply was parsed. With msg null, ShowMenuHint shows
            // the previous hintList again.
            if (resp != null)
            {
                App.game.localUserData.menuMgr.hintList.Clear();
                for (int i = 0; i < resp.hints.Count; i++)
                {
                    App.game.localUserData.menuMgr.hintList.Add(resp.hints[i]);
                }
            }
            App.game.localUserData.menuMgr.ShowMenuHint();
        }
        /// <summary>
        /// 网络查看vip
        /// </summary>
        public static void FindVip()
        {
            ConnectingFrame.StartConnect(string.Empty);
            profile.FindVip body = new profile.FindVip();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 9), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("FindVip");
        }
        /// <summary>
        /// 网络查看vip回应
        /// </summary>
        /// <param name="msg"></param>
        public static void FindVipResponse(NetMsg msg)
        {
            profile.FindVipResponse resp = SysUtil.DeserializeProtobuf<profile.FindVipResponse>(msg.Value);
            // When bSend is set, this reply opens VipFrame and updates it by level, then clears
            // bSend so later replies do not reopen it.
            if (VipMgr.Instance.bSend)
            {
                VipFrame.Register();
                App.game.guiMgr.ShowFrame("Vip", false);

                VipMgr.Instance.UpdateStateByLevel(resp.level);
                VipMgr.Instance.bSend = false;
            }
            App.game.localUserData.Vip = resp.level;
            // The comparison runs before CurVipInfo.level is overwritten below, so the cohort tag
            // and head icon change only on a real level change. The head icon is added only when
            // Vip is above 0.
            if (VipMgr.Instance.CurVipInfo.level != resp.level)
            {
                //修改tag
                PlatformHelper.SetCohortVariable(4, resp.level.ToString());

                PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (player != null && App.game.localUserData.Vip > 0)
                {
                    player.actorData.viplevel = App.game.localUserData.Vip;
                    player.AddHeadVip();
                }
            }
            VipMgr.Instance.CurVipInfo.level = resp.level;
            VipMgr.Instance.CurVipInfo.exp = resp.exp;
            VipMgr.Instance.CurVipPage = App.game.localUserData.Vip;

            if (VipFrame.Instance != null)
            {
                VipFrame.Instance.UpdateCurVipInfo();
            }

            // Each VIP reply also calls MsgPVE.SendSingleProcess, whether or not any frame is
            // open.
            MsgPVE.SendSingleProcess();
            if (ActivityFrame.Instance != null)
            {
                if (ActivityFrame.Instance.isFindVip)
                {
                    ActivityFrame.Instance.isFindVip = false;

                    // sum adds s_vip_info values for ids 1 to N, where N is the
                    // activity_fund_require_vip config parsed with int.Parse, which throws if it
                    // is not an integer. count starts at resp.exp and adds values for ids 0 to
                    // level-1. For example, N = 3 with values 100, 200, 300 gives 600; level 2,
                    // exp 50 and values 0, 100 give 150; the popup gets 450.
                    int vipFundRequireVipID = int.Parse(SysDef.GetConfig("activity_fund_require_vip"));
                    int sum = 0;
                    for (int i = 0; i < vipFundRequireVipID; i++)
                    {
                        sum += s_vip_info.GetDataById(i + 1).value;
                    }
                    int count = resp.exp;
                    for (int i = 0; i < resp.level; i++)
                    {
                        count += s_vip_info.GetDataById(i).value;
                    }
                    ActivityFrame.Instance.ShowGrowthFundPopVIPChecked(sum - count, false);
                }
            }
            ConnectingFrame.EndConnect();
        }
        /// <summary>
        /// vip等级提升
        /// </summary>
        /// <param name="msg"></param>
        public static void RoleVipLevelUpResponse(NetMsg msg)
        {
            profile.RoleVipLevelUpResponse resp = SysUtil.DeserializeProtobuf<profile.RoleVipLevelUpResponse>(msg.Value);
            // Applies to any player object found by role_id, not only the local player. When none
            // is found, the head update is skipped, but EndConnect still runs.
            PlayerObject player = ObjectContainer.GetPlayerObject(resp.role_id);
            if (player != null)
            {
                player.actorData.viplevel = resp.vip_lv;
                player.AddHeadVip();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("RoleVipLevelUpResponse");
        }
        /// <summary>
        /// 获取自己属性
        /// </summary>
        public static void SendAttribute()
        {
            ConnectingFrame.StartConnect(string.Empty);
            profile.Attribute body = new profile.Attribute();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 16), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendAttribute ");
        }
        /// <summary>
        /// 获取自己属性回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseAttribute(NetMsg msg)
        {
            // Same pattern as ResponseProfileInfo: refill the open profile frame, or register and
            // show it before initAttribute.
            profile.AttributeResponse resp = SysUtil.DeserializeProtobuf<profile.AttributeResponse>(msg.Value);
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.initAttribute(resp);
            }
            else
            {
                ProfileFrame.Register();
                App.game.guiMgr.ShowFrame("Profile", false);
                ProfileFrame.Instance.initAttribute(resp);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAttribute ");
        }
        /// <summary>
        /// 战斗力分析
        /// </summary>
        public static void SendBattleScore()
        {
            ConnectingFrame.StartConnect(string.Empty);
            profile.BattleScore body = new profile.BattleScore();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 18), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendBattleScore ");
        }
        /// <summary>
        ///  战斗力分析回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseBattleScore(NetMsg msg)
        {
            // Same pattern again, filling the battle score view of the profile frame.
            profile.BattleScoreResponse resp = SysUtil.DeserializeProtobuf<profile.BattleScoreResponse>(msg.Value);
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.initBattleScore(resp);
            }
            else
            {
                ProfileFrame.Register();
                App.game.guiMgr.ShowFrame("Profile", false);
                ProfileFrame.Instance.initBattleScore(resp);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBattleScore ");
        }

        /// <summary>
        /// 发送查看玩家信息消息
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="condition"></param>
        public static void SendFindProfileReport(long roleId,int condition=0)
        {
            ConnectingFrame.StartConnect(string.Empty);
            profile.FindProfileReport body = new profile.FindProfileReport();
            body.target_id = roleId;
            // The condition is stored before sending. 0 makes the reply open a private chat, 1
            // shows a role tip in an open ChatFrame, and any other value only ends the connecting
            // state.
            findProfileReportCondition = condition;
            byte[] buffer = SysUtil.GetByteFromProtoBuf(body);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(10, 20), buffer);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindProfileReport");
        }
        /// <summary>
        /// 查看玩家信息回应
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponseFindProfileReport(NetMsg msg)
        {
            profile.FindProfileReportResponse resp = SysUtil.DeserializeProtobuf<profile.FindProfileReportResponse>(msg.Value);
            if (findProfileReportCondition == 0)
            {
                ChatFrame.ShowPrivateChatByNetData(resp);
            }
            else if (findProfileReportCondition == 1)
            {
                if (ChatFrame.Instance != null)
                {
                    ChatFrame.Instance.ShowRoleTip(resp);
                }
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindProfileReport");
        }
        /// <summary>
        /// 宠物战斗力更新
        /// </summary>
        /// <param name="msg"></param>
        public static void ResponsePetCombat(NetMsg msg)
        {
            profile.PetCombatResponse resp = SysUtil.DeserializeProtobuf<profile.PetCombatResponse>(msg.Value);
            Debuger.Log("ResponsePetCombat : " + resp.pet_id + " , " + resp.combat + " , " + resp.change);
            // With PetTapFrame open, each open pet frame is updated. PetFrame and the synthesis
            // frame receive the change, the bag, treasure and degrade frames receive the new
            // combat, and PetDefend writes the combat into PetMgr's record.
            if (PetTapFrame.Instance != null)
            {
                if (PetFrame.Instance != null)
                {
                    PetFrame.Instance.UpdatePower(resp.pet_id, resp.change);
                }
                if (PetEquipSynthesiseFrame.Instance != null)
                {
                    PetEquipSynthesiseFrame.Instance.UpdatePower(resp.pet_id, resp.change);
                }
                if (PetBagFrame.Instance != null)
                {
                    PetBagFrame.Instance.UpdatePower(resp.pet_id, resp.combat);
                }
                if (PetOpenTreasureFrame.Instance != null)
                {
                    PetOpenTreasureFrame.Instance.UpdatePower(resp.pet_id, resp.combat);
                }
                if (PetDefendFrame.Instance != null)
                {
                    // The GetPetById result is used directly, so the pet must exist in PetMgr when
                    // PetDefendFrame is open.
                    PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById(resp.pet_id);
                    petInfo.combat = resp.combat;
                }
                if (PetDegradeFrame.Instance != null)
                {
                    PetDegradeFrame.Instance.UpdateCombatPower(resp.pet_id, resp.combat);
                }
            }
            else
            {
                //加入到buffer没有的petId并提示玩家战力变化
                int length= App.game.localUserData.owePetId.Count;
                // Otherwise the pet id is appended to owePetId unless it is already present, which
                // keeps the list free of duplicates.
                bool breakFlag=false;
                for (int i = 0; i < length; i++)
                {
                    if (App.game.localUserData.owePetId[i] == resp.pet_id)
                    {
                        breakFlag = true;
                        break;
                    }
                }
                if (!breakFlag)
                {
                    App.game.localUserData.owePetId.Add(resp.pet_id);
                }
                // The tip is suppressed in battle scenes and while the bag or treasure frame is
                // open. It shows old to new combat, derived as combat minus change; for example,
                // combat 900 with change 60 shows 840 to 900, with head 2.
                if (!(App.game.sceneMgr.State is BattleSceneState) && BagFrame.Instance == null && JPTreasureFrame.Instance == null)
                {
                    if (FightTipFrame.Instance == null)
                    {
                        FightTipFrame.Register(false);
                        App.game.guiMgr.ShowFrame("FightTip", false);
                    }
                    FightTipFrame.Instance.ShowTip(resp.combat - resp.change, resp.combat);
                    FightTipFrame.Instance.SetHead(2);
                }
            }
        }
    }
}
