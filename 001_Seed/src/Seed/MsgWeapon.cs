/*
 * Exchanges trump-package messages with the server. Each request method opens the connecting
 * overlay, serializes a protobuf request and sends it under Packages.Trump with its own sub-id.
 * The matching response method deserializes the reply and ends with ConnectingFrame.EndConnect, so
 * the overlay stays open until that handler runs. ShowResponse loads rewards and the role and pet
 * weapons into the WeaponMgr singleton and rebuilds their properties. ImmitSoulResponse then
 * advances those counters one step per reply, and WeaponFrame is refreshed only when an instance
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class MsgWeapon
    {
        //1, 请求显示神器列表
        public static void Show()
        {
            // Paired with the EndConnect at the end of ShowResponse.
            ConnectingFrame.StartConnect(string.Empty);

            var request = new trump.Show();
            byte[] body = SysUtil.GetByteFromProtoBuf(request);
            // Sub-id 0 within Packages.Trump; ReceiveDailyReward uses 2 and ImmitSoul uses 4, so
            // another request here needs a sub-id distinct from these.
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)Packages.Trump, 0), body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("Show : ");
        }

        public static void ShowResponse(NetMsg msg)
        {   
            trump.ShowResponse response = new trump.ShowResponse();
            response = SysUtil.DeserializeProtobuf<trump.ShowResponse>(msg.Value);
           
            // The frame is registered and shown before WeaponMgr is filled, so the UI refresh
            // below runs only after both the frame and the data are in place.
            WeaponFrame.Register();
            App.game.guiMgr.ShowFrame("Weapon", false);

            #region settext

            WeaponMgr.Instance.single_level = response.single_level;
            WeaponMgr.Instance.single_reward = response.single_reward;
            WeaponMgr.Instance.team_level = response.team_level;
            WeaponMgr.Instance.team_reward = response.team_reward;
            // Server rank maps to grade and level maps to num; ImmitSoulResponse later moves num
            // toward total and grade up through the expression table.
            WeaponMgr.Instance.weapon_role.type = (int)response.trump_role.type;
            WeaponMgr.Instance.weapon_role.grade = response.trump_role.rank;
            WeaponMgr.Instance.weapon_role.num = response.trump_role.level;
            WeaponMgr.Instance.weapon_pet.type = (int)response.trump_pet.type;
            WeaponMgr.Instance.weapon_pet.grade = response.trump_pet.rank;
            WeaponMgr.Instance.weapon_pet.num = response.trump_pet.level;
            WeaponMgr.Instance.diamond_times = response.diamond_times;

            // The current and next-step property sets for role and pet are all cleared first, then
            // UpdataProp recomputes them from the grades and nums just set.
            WeaponMgr.Instance.ClearRoleProp();
            WeaponMgr.Instance.ClearPetProp();

            WeaponMgr.Instance.ClearNextRoleProp();
            WeaponMgr.Instance.ClearNextPetProp();

            WeaponMgr.Instance.UpdataProp();
            #endregion
            // If no frame instance exists the refresh is skipped, but WeaponMgr already holds the
            // new data.
            if (WeaponFrame.Instance != null)
            {
                WeaponFrame.Instance.UpdateItems();
                WeaponFrame.Instance.UpdateReward();
                WeaponFrame.Instance.UpdateProp();
                WeaponFrame.Instance.UpdateCoin();
            }
           
            ConnectingFrame.EndConnect();
        }

        //2, 每日领取竞技场和组队奖励
        public static void ReceiveDailyReward(int type)
        {
            ConnectingFrame.StartConnect(string.Empty);

            var request = new trump.ReceiveDailyReward();
            // The int is cast directly to trump.RewardType, so callers pass one of that enum's
            // numeric values.
            request.type = (trump.RewardType)type;
            byte[] body = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)Packages.Trump, 2), body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("ReceiveDailyReward : ");
        }

        public static void ReceiveDailyRewardResponse(NetMsg msg)
        {   
            trump.ReceiveDailyRewardResponse response = new trump.ReceiveDailyRewardResponse();
            response = SysUtil.DeserializeProtobuf<trump.ReceiveDailyRewardResponse>(msg.Value);
            
            // Only the single PVP frame is notified, and only if it is open; the overlay is closed
            // on both paths.
            if (SinglePvpFrame.Instance != null)
            { SinglePvpFrame.Instance.ResponseGetReward(); }
            ConnectingFrame.EndConnect();
        }

        //3，吞噬灵魂
        public static void ImmitSoul(int type, bool needmoney)
        {
            ConnectingFrame.StartConnect(string.Empty);

            var request = new trump.ImmitSoul();
            request.type = (trump.TrumpType)type;
            // needmoney travels as the diamond flag; the response handler decides on diamond_times
            // from WeaponMgr.type, not from this argument.
            request.diamond = needmoney;
            byte[] body = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice((int)Packages.Trump, 4), body);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("ImmitSoul : ");
        }

        public static void ImmitSoulResponse(NetMsg msg)
        {   
            trump.ImmitSoulResponse response = new trump.ImmitSoulResponse();
            response = SysUtil.DeserializeProtobuf<trump.ImmitSoulResponse>(msg.Value);
            // Every state change sits inside this check, so if the weapon frame is gone the
            // WeaponMgr counters are not advanced for this reply.
            if (WeaponFrame.Instance != null)
            {


                // weapon_Type 1 steps the role weapon; any other value steps the pet weapon with
                // the same logic.
                if (WeaponMgr.Instance.weapon_Type == 1)
                {
                    // Once num equals total and no next-grade row exists, num stays at total and
                    // later replies change nothing here.
                    if (WeaponMgr.Instance.weapon_role.num < WeaponMgr.Instance.weapon_role.total)
                    {
                        WeaponMgr.Instance.weapon_role.num += 1;
                        if (WeaponMgr.Instance.weapon_role.num == WeaponMgr.Instance.weapon_role.total)
                        {
                            // Looks up a row for the next grade and the player's career. Example:
                            // total 10, num goes from 9 to 10 at grade 3, so stepNum 4 is queried;
                            // if a row exists, grade becomes 4, num becomes 0 and all properties
                            // are rebuilt.
                            List<s_expression_info.s_expression_info_data> tiandiinfo =
                                s_expression_info.GetDataByQuery(new string[2] { "requireCareer", "stepNum" },
                                    new string[2] { "==", "==" },
                                    new string[2] { App.game.localUserData.Career.ToString(), (WeaponMgr.Instance.weapon_role.grade + 1).ToString() });
                            if (tiandiinfo.Count > 0)
                            {
                                WeaponMgr.Instance.weapon_role.grade += 1;
                                WeaponMgr.Instance.weapon_role.num = 0;
                                WeaponMgr.Instance.ClearNextRoleProp();
                                WeaponMgr.Instance.ClearRoleProp();
                                WeaponMgr.Instance.UpdateCurProp();
                                WeaponMgr.Instance.UpdataProp();
                                WeaponFrame.Instance.ResetUI();
                            }
                            else
                            {
                                WeaponMgr.Instance.UpdateCurProp();
                            }
                        }
                        else if (WeaponMgr.Instance.weapon_role.num == 1)
                        {
                            // num 1 is the first step after a grade reset, so the full rebuild and
                            // ResetUI run; other steps only update current properties.
                            WeaponMgr.Instance.ClearNextRoleProp();
                            WeaponMgr.Instance.ClearRoleProp();
                            WeaponMgr.Instance.UpdateCurProp();
                            WeaponMgr.Instance.UpdataProp();
                            WeaponFrame.Instance.ResetUI();
                        }
                        else
                        {
                            WeaponMgr.Instance.UpdateCurProp();
                        }
                        // diamond_times grows only when WeaponMgr.type is 2, a field separate from
                        // weapon_Type.
                        if (WeaponMgr.Instance.type == 2)
                        {
                            WeaponMgr.Instance.diamond_times += 1;
                        }
                        
                        WeaponFrame.Instance.UpdateProp();
                        WeaponFrame.Instance.UpdateCoin();
                    }
                }
                else
                {

                    if (WeaponMgr.Instance.weapon_pet.num < WeaponMgr.Instance.weapon_pet.total)
                    {
                        WeaponMgr.Instance.weapon_pet.num += 1;
                        if (WeaponMgr.Instance.weapon_pet.num == WeaponMgr.Instance.weapon_pet.total)
                        {
                            List<s_expression_info.s_expression_info_data> tiandiinfo =
                                s_expression_info.GetDataByQuery(new string[2] { "requireCareer", "stepNum" },
                                    new string[2] { "==", "==" },
                                    new string[2] { "5", (WeaponMgr.Instance.weapon_pet.grade + 1).ToString() });
                            if (tiandiinfo.Count > 0)
                            {
                                WeaponMgr.Instance.weapon_pet.grade += 1;
                                WeaponMgr.Instance.weapon_pet.num = 0;
                                WeaponMgr.Instance.ClearNextPetProp();
                                WeaponMgr.Instance.ClearPetProp();
                                WeaponMgr.Instance.UpdateCurProp();
                                WeaponMgr.Instance.UpdataProp();
                                WeaponFrame.Instance.ResetUI();
                            }
                            else
                            {
                                WeaponMgr.Instance.UpdateCurProp();                                
                            }
                        }
                        else if (WeaponMgr.Instance.weapon_pet.num == 1)
                        {
                            WeaponMgr.Instance.ClearNextPetProp();
                            WeaponMgr.Instance.ClearPetProp();
                            WeaponMgr.Instance.UpdateCurProp();
                            WeaponMgr.Instance.UpdataProp();
                            WeaponFrame.Instance.ResetUI();
                        }
                        else
                        {
							WeaponMgr.Instance.UpdateCurProp();
                        }
                        
                        if (WeaponMgr.Instance.type == 2)
                        {
                            WeaponMgr.Instance.diamond_times += 1;
                        }
                   
                        WeaponFrame.Instance.UpdateProp();
                        WeaponFrame.Instance.UpdateCoin();
                    }
                }
            }

            // Runs whether or not the frame existed, closing the overlay that ImmitSoul opened.
            ConnectingFrame.EndConnect();
        }


    }
}
