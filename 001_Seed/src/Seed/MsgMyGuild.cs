/*
 * Sends the client's guild and team-battle requests to the server and applies the replies to the
 * local guild UI and user data. Each Send method starts the ConnectingFrame indicator, fills a
 * protobuf message from the group or guild namespace, serializes it with SysUtil, and sends it
 * through App.game.netMgr under an id built by SysUtil.MsgIdSplice. The matching Response method
 * deserializes the reply payload, hands it to MyGuildMgr or an open frame, and ends the indicator.
 * State shared across calls lives in applyWaiting, MyGuildFrame.guildRemainTimes,
 * MyGuildMgr.Instance.dissoluteTime and the guild fields of App.game.localUserData.
 * CheckMemberUnhandle and SendFindApply send the same request id, and applyWaiting decides how
 * each FindApply reply is handled.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;
using lib;

namespace Seed
{
    /// <summary>
    /// 工会系统消息
    /// </summary>
	class MsgMyGuild
    {
        /// <summary>
        /// The apply-list requests still waiting for their reply. Both senders ask the same, so these
        /// take the first replies and the others answer background checks.
        /// </summary>
		public static int applyWaiting = 0;
        /// <summary>
        /// 编辑工会请求
        /// </summary>
        /// <param name="type">编辑类型</param>
        /// <param name="iconId">工会徽章id</param>
        /// <param name="declaration">工会宣言</param>
        /// <param name="notice">工会公告</param>
        public static void SendEditGroup(group.EditGroup.SaveType type, int iconId = 0, string declaration = "", string notice = "")
        {
            // Every Send in this class that opens the connecting indicator relies on its Response
            // calling ConnectingFrame.EndConnect, so the two must stay paired when either side is
            // changed.
            ConnectingFrame.StartConnect(string.Empty);
            group.EditGroup protoMsg = new group.EditGroup();
            protoMsg.type = type;
            // Only the field matching the save type is filled, and the others keep their protobuf
            // defaults. Callers therefore pass just the relevant argument; for example
            // SendEditGroup(SaveType.NOTICE, notice: text) sets only notice and sends no icon or
            // declaration.
            if (type == group.EditGroup.SaveType.ICON)
            {
                protoMsg.icon = iconId;
            }
            else if (type == group.EditGroup.SaveType.DECLARATION)
            {
                protoMsg.declaration = declaration;
            }
            else if(type == group.EditGroup.SaveType.NOTICE)
            {
                protoMsg.notice = notice;
            }

            // Serialize first, then wrap the bytes. All group.* messages in this class use 34 as
            // the first MsgIdSplice argument and differ only in the second, here 2.
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 2), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendEditGroup");
        }

        /// <summary>
        /// 编辑工会响应
        /// </summary>
        public static void ResponseEditGroup(NetMsg msg)
        {
            group.EditGroupResponse dataMsg = SysUtil.DeserializeProtobuf<group.EditGroupResponse>(msg.Value);
            // The reply content is not read here; ChangeGuildTextOver is only told that the edit
            // finished.
            MyGuildMgr.Instance.ChangeGuildTextOver();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseSystemNotice");
        }

        /// <summary>
        /// 接受申请请求
        /// </summary>
        public static void SendAcceptApply(int roleId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.AcceptApply protoMsg = new group.AcceptApply();
            protoMsg.role_id = roleId;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 6), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendAcceptApply");
        }

        /// <summary>
        /// 接受申请响应
        /// </summary>
        public static void ResponseAcceptApply(NetMsg msg)
        {
            group.AcceptApplyResponse dataMsg = SysUtil.DeserializeProtobuf<group.AcceptApplyResponse>(msg.Value);
            // Accepting removes the handled application and lowers the pending count that drives
            // the guild hint. For example, with guildRemainTimes at 2, one accept leaves 1 and the
            // hint stays; a second accept leaves 0 and the hint is hidden. The <= 0 test also
            // covers a count that was already 0.
            MyGuildMgr.Instance.RemoveApply();
            MyGuildFrame.guildRemainTimes--;
            if (MyGuildFrame.guildRemainTimes <= 0)
            {
                MyGuildFrame.Instance.setMyGuildHintActive(false);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseAcceptApply");
        }

        /// <summary>
        /// 拒绝申请请求
        /// </summary>
        public static void SendRefuseApply(int roleId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.RefuseApply protoMsg = new group.RefuseApply();
            protoMsg.role_id = roleId;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 8), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendRefuseApply");
        }

        /// <summary>
        /// 拒绝申请响应
        /// </summary>
        public static void ResponseRefuseApply(NetMsg msg)
        {
            group.RefuseApplyResponse dataMsg = SysUtil.DeserializeProtobuf<group.RefuseApplyResponse>(msg.Value);
            // Same bookkeeping as ResponseAcceptApply: a refused application also drops out of the
            // pending count, and the hint goes off once the count reaches 0 or below.
            MyGuildMgr.Instance.RemoveApply();
            MyGuildFrame.guildRemainTimes--;
            if (MyGuildFrame.guildRemainTimes <= 0)
            {
                MyGuildFrame.Instance.setMyGuildHintActive(false);
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseRefuseApply");
        }

        /// <summary>
        /// 职位操作请求
        /// </summary>
        public static void SendOpratePosition(int roleId, int pos)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.OpratePosition protoMsg = new group.OpratePosition();
            protoMsg.role_id = roleId;
            // The int is cast straight to GroupPosition. C# does not range-check enum casts, so
            // any value is serialized as given.
            protoMsg.position = (group.GroupPosition)pos;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 10), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendOpratePosition");
        }

        /// <summary>
        /// 职位操作响应
        /// </summary>
        public static void ResponseOpratePosition(NetMsg msg)
        {
            group.OpratePositionResponse dataMsg = SysUtil.DeserializeProtobuf<group.OpratePositionResponse>(msg.Value);
            // As with the text edit, only completion is reported and the reply fields are not
            // read.
            MyGuildMgr.Instance.ChangeMemeberPositionOver();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseOpratePosition");
        }

        /// <summary>
        /// 踢出成员请求
        /// </summary>
        public static void SendKickMember(int roleId)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.KickMember protoMsg = new group.KickMember();
            protoMsg.role_id = roleId;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 12), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendKickMember");
        }

        /// <summary>
        /// 踢出成员响应
        /// </summary>
        public static void ResponseKickMember(NetMsg msg)
        {
            group.KickMemberResponse dataMsg = SysUtil.DeserializeProtobuf<group.KickMemberResponse>(msg.Value);
            // RemoveMember takes no argument, so MyGuildMgr must already know which member the
            // kick targeted.
            MyGuildMgr.Instance.RemoveMember();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseKickMember");
        }

        /// <summary>
        /// 进入工会请求
        /// </summary>
        public static void SendEnterGroup()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.EnterGroup protoMsg = new group.EnterGroup();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 19), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendEnterGroup");
        }

        /// <summary>
        /// 进入工会响应
        /// </summary>
        public static void ResponseEnterGroup(NetMsg msg)
        {
            group.EnterGroupResponse dataMsg = SysUtil.DeserializeProtobuf<group.EnterGroupResponse>(msg.Value);
            // The whole EnterGroupResponse goes to ShowHall, unlike the edit replies, which pass
            // nothing.
            MyGuildMgr.Instance.ShowHall(dataMsg);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseEnterGroup");
        }

        /// <summary>
        /// 查看技能列表请求
        /// </summary>
        public static void SendFindGroupSkill()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.FindGroupSkill protoMsg = new group.FindGroupSkill();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 21), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindGroupSkill");
        }

        /// <summary>
        /// 查看技能列表响应
        /// </summary>
        public static void ResponseFindGroupSkill(NetMsg msg)
        {
            group.FindGroupSkillResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindGroupSkillResponse>(msg.Value);
            MyGuildMgr.Instance.ShowSkill(dataMsg);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindGroupSkill");
        }

        /// <summary>
        /// 查看成员请求
        /// </summary>
        public static void SendFindMember(bool onLine = false)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.FindMember protoMsg = new group.FindMember();
            // on_line is false by default, so a call without arguments sends the request with that
            // flag off.
            protoMsg.on_line = onLine;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 23), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindMember");
        }

        /// <summary>
        /// 查看成员响应
        /// </summary>
        public static void ResponseFindMember(NetMsg msg)
        {
            group.FindMemberResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindMemberResponse>(msg.Value);
            // One member reply can feed two screens, the guild frame and the team-invite frame,
            // and each is updated only if its Instance is non-null. Both, one or neither may be
            // open.
            if(MyGuildFrame.Instance != null)
            {
                MyGuildMgr.Instance.ShowMember(dataMsg);
            }
            
            if(TeamMemberInviteFrame.Instance != null)
            {
                // Clearing the guild-type entries first keeps a repeated reply from adding the
                // same members twice.
                TeamMemberInviteFrame.Instance.clearRoles(TeamMemberInvite.roleType.guild);
                int length = dataMsg.members.Count;
                for (int i = 0; i < length; i++)
                {
                    // The local player is skipped, but i still counts the skipped entry, so the
                    // index and the isBack flag come from the position in dataMsg.members. For
                    // example, i = 3 gives isBack true and i = 2 gives false.
                    if (App.game.localUserData.IsLocalUser(dataMsg.members[i].role_id))
                    {
                        continue;
                    }

                    string icon = CommonTools.GetHeadIcon(dataMsg.members[i].career);
                    bool canInvite = true;
                    bool isBack = (i % 2) == 0 ? false : true;
                    TeamMemberInviteFrame.Instance.addRoleItem(i, dataMsg.members[i].role_id, icon, dataMsg.members[i].role_name, dataMsg.members[i].level.ToString(), dataMsg.members[i].combat.ToString(), canInvite, true, isBack, TeamMemberInvite.roleType.guild);
                }
                // Sorting runs once, after all rows are added, so the row order shown does not
                // follow the order in the reply.
                TeamMemberInviteFrame.Instance.sortRoles();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindMember");
        }

        /// <summary>
        /// 退出工会请求，若任长退出，为解散请求
        /// </summary>
        public static void SendExitGroup()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.ExitGroup protoMsg = new group.ExitGroup();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 25), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendExitGroup");
        }

        /// <summary>
        /// 退出工会响应，若任长退出，为解散响应
        /// </summary>
        public static void ResponseExitGroup(NetMsg msg)
        {
            group.ExitGroupResponse dataMsg = SysUtil.DeserializeProtobuf<group.ExitGroupResponse>(msg.Value);
            // A position of 1 keeps the player in the guild: the reply's dissolute_time is stored
            // and the dissolve button is turned off until ResponseCancelDissolute resets both. Any
            // other position leaves the guild locally.
            if(MyGuildMgr.Instance.MyPosition == 1)
            {
                MyGuildMgr.Instance.dissoluteTime = dataMsg.dissolute_time;
                MyGuildManage.Instance.member.SetDissolveButtonState(false);
            }
            else
            {
                ConnectingFrame.EndConnect();
                // This branch ends the indicator, shows tip text 7400385, clears the local guild
                // fields through ExitGroup, and closes the guild frame if it is open. EndConnect
                // is then called again after the branch.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400385));
                ExitGroup();
                if(MyGuildFrame.Instance != null)
                {
                    MyGuildFrame.Instance.CloseDialog();
                }
            }
            
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseExitGroup");
        }

        /// <summary>
        /// 检查成员未处理申请
        /// </summary>
        public static void CheckMemberUnhandle()
        {
            // This sends the same request id as SendFindApply but does not raise applyWaiting or
            // start the indicator. When no SendFindApply is pending, its reply takes the
            // applyWaiting == 0 branch of ResponseFindApply and only refreshes the hint count.
            group.FindApply protoMsg = new group.FindApply();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 27), data);
            App.game.netMgr.SendMsg(msg);
        }

        /// <summary>
        ///  查看申请请求
        /// </summary>
        public static void SendFindApply()
        {
            // The counter is raised before sending so that it is already non-zero when the reply
            // is handled. The reply path lowers it again.
            applyWaiting++;
            ConnectingFrame.StartConnect(string.Empty);
            group.FindApply protoMsg = new group.FindApply();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 27), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindApply");
        }

        /// <summary>
        ///  查看申请响应
        /// </summary>
        public static void ResponseFindApply(NetMsg msg)
        {
            group.FindApplyResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindApplyResponse>(msg.Value);

            // One FindApply response id serves two callers; applyWaiting tells them apart, so a
            // background check and a UI request in flight together each land in their own branch.
            if (applyWaiting == 0)
            {
                // Only a member whose canEdit is true gets a pending count. For example, 3
                // applications with canEdit give guildRemainTimes 3 and the hint is shown, while
                // the same reply without canEdit gives 0 and the hint is hidden.
                if(MyGuildMgr.Instance.canEdit)
                {
                    MyGuildFrame.guildRemainTimes = dataMsg.applys.Count;
                }
                else
                {
                    MyGuildFrame.guildRemainTimes = 0;
                }
                
                Debuger.LogError("check: " + MyGuildFrame.guildRemainTimes);
                if (MyGuildFrame.guildRemainTimes > 0)
                {
                    MyGuildFrame.Instance.setMyGuildHintActive(true);
                }
                else
                {
                    MyGuildFrame.Instance.setMyGuildHintActive(false);
                }
            }
            else
            {
                // This branch closes the indicator opened by SendFindApply and shows the list. It
                // leaves guildRemainTimes unchanged.
                applyWaiting--;
                ConnectingFrame.EndConnect();
                MyGuildMgr.Instance.ShowApply(dataMsg);
            }
            Debuger.Log("ResponseFindApply");
        }

        /// <summary>
        /// 组织申请响应
        /// </summary>
        public static void ResponseGroupApply(NetMsg msg)
        {
            group.GroupApplyResponse dataMsg = SysUtil.DeserializeProtobuf<group.GroupApplyResponse>(msg.Value);
            // A group_id of 0 is handled as leaving the guild, and any other id as joining it. The
            // new member starts at GroupPosition.LOWLIFE, stored as its int value.
            if ((int)dataMsg.group_id == 0)
            {
                //退出工会
                ExitGroup();
            }
            else
            {
                //加入工会
                App.game.localUserData.MyGuildId = (int)dataMsg.group_id;
                App.game.localUserData.myGuildName = dataMsg.group_name;
                App.game.localUserData.myGuildStatusId = (int)group.GroupPosition.LOWLIFE;

                //显示职位
                PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                // The title template comes from the first s_title_info row whose type equals "8",
                // with the guild name and the ORDINARY position title filled in. This indexes [0]
                // without checking for an empty result. As in ExitGroup, the player object may be absent.
                if (po != null)
                {
                    po.actorData.guildTitle = App.game.multiLangMgr.GetText(s_title_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "8" })[0].describe2, new string[] { dataMsg.group_name, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById((int)group.GroupPosition.LOWLIFE).title1_id) });
                }
            }
            
            // EndConnect runs on both branches.
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseGroupApply");
        }
        /// <summary>
        /// Resets the local guild id and status to 0 and the name to empty, then blanks the guild
        /// title on the local player object if one exists. ResponseExitGroup calls it for a member
        /// who leaves, and ResponseGroupApply calls it when group_id is 0.
        /// </summary>
        private static void ExitGroup()
        {
            App.game.localUserData.MyGuildId = 0;
            App.game.localUserData.myGuildName = string.Empty;
            App.game.localUserData.myGuildStatusId = 0;

            //显示职位
            PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if(po != null)
            {
                po.actorData.guildTitle = string.Empty;
            }
        }

        /// <summary>
        /// 捐献请求
        /// </summary>
        /// <param name="type">捐献道具类型</param>
        public static void SendContribute(lib.ItemType type, int number)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.Contribute protoMsg = new group.Contribute();
            // Type and amount are sent as given; nothing here checks them against the player's
            // items.
            protoMsg.type = type;
            protoMsg.number = number;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 34), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendContribute");
        }

        /// <summary>
        /// 捐献响应
        /// </summary>
        public static void ResponseContribute(NetMsg msg)
        {
            group.ContributeResponse dataMsg = SysUtil.DeserializeProtobuf<group.ContributeResponse>(msg.Value);
            MyGuildContributeFrame.Instance.ContributeResponse();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseContribute");
        }

        /// <summary>
        /// 贡献排行列表请求
        /// </summary>
        public static void SendFindGroupByMoney(int start = 0, int lengh = 10)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.FindGroupByMoney protoMsg = new group.FindGroupByMoney();
            // Start and length go out unchanged; calling with no arguments sends 0 and 10.
            protoMsg.opera_start = start;
            protoMsg.opera_lengh = lengh;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 40), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindGroupByMoney");
        }

        /// <summary>
        /// 贡献排行列表响应
        /// </summary>
        public static void ResponseFindGroupByMoney(NetMsg msg)
        {
            group.FindGroupByMoneyResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindGroupByMoneyResponse>(msg.Value);
            // A reply without self is answered with tip text 21000133 and closes the guild frame
            // instead of showing the ranking. A null reply skips both but still ends the
            // indicator.
            if(dataMsg != null)
            {
                if(dataMsg.self != null)
                {
                    MyGuildMgr.Instance.ShowGuildRankByMoney(dataMsg);
                }
                else
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000133));
                    MyGuildFrame.Instance.CloseDialog();
                }
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindGroupByMoney");
        }

        /// <summary>
        /// 公会实力排行列表请求
        /// </summary>
        public static void SendFindGroupAll(int start = 0, int lengh = 10)
        {
            // This request goes through MsgGuild.FindGroupAll with true as the third argument, and
            // this method does not start the indicator itself.
            MsgGuild.FindGroupAll(start, lengh, true);
        }

        /// <summary>
        /// 公会实力排行列表响应
        /// </summary>
        public static void ResponseFindGroupAll(group.FindGroupAllResponse dataMsg)
        {
            // The reply arrives already deserialized rather than as a NetMsg, and this handler
            // does not call EndConnect.
            MyGuildMgr.Instance.ShowGuildRankBase(dataMsg);
        }

        /// <summary>
        /// 建筑查看请求
        /// </summary>
        public static void SendFindBuilds()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.FindBuilds protoMsg = new group.FindBuilds();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 32), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindBuilds");
        }

        /// <summary>
        /// 建筑查看响应
        /// </summary>
        public static void ResponseFindBuilds(NetMsg msg)
        {
            group.FindBuildsResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindBuildsResponse>(msg.Value);
            MyGuildMgr.Instance.ShowBuild(dataMsg);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindBuilds");
        }

        /// <summary>
        /// 建筑升级请求
        /// </summary>
        /// <param name="id">建筑类型</param>
        public static void SendBuildUpgrade(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.BuildUpgrade protoMsg = new group.BuildUpgrade();
            // The building id is cast straight to BuildType with no range check, and the reply's
            // type is cast back to int for BuildLevelupSuccess.
            protoMsg.type = (group.BuildType)id;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 30), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendBuildUpgrade");
        }

        /// <summary>
        /// 建筑升级响应
        /// </summary>
        public static void ResponseBuildUpgrade(NetMsg msg)
        {
            group.BuildUpgradeResponse dataMsg = SysUtil.DeserializeProtobuf<group.BuildUpgradeResponse>(msg.Value);
            // The type echoed in the reply, not the one that was sent, decides which building
            // MyGuildMgr marks as upgraded.
            MyGuildMgr.Instance.BuildLevelupSuccess((int)dataMsg.type);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBuildUpgrade");
        }

        /// <summary>
        /// 技能升级请求
        /// </summary>
        /// <param name="id">主技能Id</param>
        public static void SendGroupSkillUpgrade(int id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.GroupSkillUpgrade protoMsg = new group.GroupSkillUpgrade();
            protoMsg.skill_id = id;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 42), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendGroupSkillUpgrade");
        }

        /// <summary>
        /// 技能升级响应
        /// </summary>
        public static void ResponseGroupSkillUpgrade(NetMsg msg)
        {
            group.GroupSkillUpgradeResponse dataMsg = SysUtil.DeserializeProtobuf<group.GroupSkillUpgradeResponse>(msg.Value);
            MyGuildMgr.Instance.SkillStudySuccess();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseGroupSkillUpgrade");
        }

        /// <summary>
        /// 神秘商店查询请求
        /// </summary>
        public static void SendFindGroupShop()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.FindGroupShop protoMsg = new group.FindGroupShop();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 36), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendFindGroupShop");
        }

        /// <summary>
        /// 神秘商店查询响应
        /// </summary>
        public static void ResponseFindGroupShop(NetMsg msg)
        {
            group.FindGroupShopResponse dataMsg = SysUtil.DeserializeProtobuf<group.FindGroupShopResponse>(msg.Value);
            // ShowShop receives nothing from the reply, so the shop data must come from elsewhere.
            MyGuildMgr.Instance.ShowShop();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseFindGroupShop");
        }

        /// <summary>
        /// 神秘商店购买请求
        /// </summary>
        public static void SendShopBuy(int itemId, int numb = 1)
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.ShopBuy protoMsg = new group.ShopBuy();
            protoMsg.item_id = itemId;
            protoMsg.number = numb;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 38), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendShopBuy");
        }

        /// <summary>
        /// 神秘商店购买响应
        /// </summary>
        public static void ResponseShopBuy(NetMsg msg)
        {
            group.ShopBuyResponse dataMsg = SysUtil.DeserializeProtobuf<group.ShopBuyResponse>(msg.Value);
            // Purchase success is reported without the item or amount from the reply.
            MyGuildMgr.Instance.ShopBuySucces();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseShopBuy");
        }

        /// <summary>
        /// 取消解散请求
        /// </summary>
        public static void SendCancelDissolute()
        {
            ConnectingFrame.StartConnect(string.Empty);
            group.CancelDissolute protoMsg = new group.CancelDissolute();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(34, 44), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendCancelDissolute");
        }

        /// <summary>
        /// 取消解散响应
        /// </summary>
        public static void ResponseCancelDissolute(NetMsg msg)
        {
            group.CancelDissoluteResponse dataMsg = SysUtil.DeserializeProtobuf<group.CancelDissoluteResponse>(msg.Value);
            // -1 clears the dissolve countdown that ResponseExitGroup set from dissolute_time, and
            // the dissolve button is turned back on.
            MyGuildMgr.Instance.dissoluteTime = -1;
            MyGuildManage.Instance.member.SetDissolveButtonState(true);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseCancelDissolute");
        }

        /// <summary>
        /// 战队列表请求
        /// </summary>
        public static void SendList()
        {
            ConnectingFrame.StartConnect(string.Empty);
            guild.List protoMsg = new guild.List();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            // The team-battle messages use the guild namespace and 35 as the first MsgIdSplice
            // argument, where the group.* messages above use 34.
            var msg = new NetMsg(SysUtil.MsgIdSplice(35, 12), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendList");
        }

        /// <summary>
        /// 战队列表响应
        /// </summary>
        public static void ResponseList(NetMsg msg)
        {
            guild.ListResponse dataMsg = SysUtil.DeserializeProtobuf<guild.ListResponse>(msg.Value);
            // The full list reply is handed to SetActiveData.
            MyGuildMgr.Instance.SetActiveData(dataMsg);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseList");
        }

        /// <summary>
        /// 战队报名请求
        /// </summary>
        public static void SendBattleApply(int fee)
        {
            ConnectingFrame.StartConnect(string.Empty);
            guild.BattleApply protoMsg = new guild.BattleApply();
            // The fee is sent as given; no check happens here.
            protoMsg.fee = fee;
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(35, 14), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendBattleApply");
        }

        /// <summary>
        /// 战队报名响应
        /// </summary>
        public static void ResponseBattleApply(NetMsg msg)
        {
            guild.BattleApplyResponse dataMsg = SysUtil.DeserializeProtobuf<guild.BattleApplyResponse>(msg.Value);
            // punchUpApply receives nothing from the reply.
            MyGuildMgr.Instance.punchUpApply();
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBattleApply");
        }

        /// <summary>
        /// 战队排行榜请求
        /// </summary>
        public static void SendBattleRanking()
        {
            ConnectingFrame.StartConnect(string.Empty);
            guild.BattleRanking protoMsg = new guild.BattleRanking();
            var data = SysUtil.GetByteFromProtoBuf(protoMsg);
            var msg = new NetMsg(SysUtil.MsgIdSplice(35, 16), data);
            App.game.netMgr.SendMsg(msg);
            Debuger.Log("SendBattleRanking");
        }

        /// <summary>
        /// 战队排行榜响应
        /// </summary>
        public static void ResponseBattleRanking(NetMsg msg)
        {
            guild.BattleRankingResponse dataMsg = SysUtil.DeserializeProtobuf<guild.BattleRankingResponse>(msg.Value);
            // The full ranking reply is passed to ShowGuildRankByPunchUp.
            MyGuildMgr.Instance.ShowGuildRankByPunchUp(dataMsg);
            ConnectingFrame.EndConnect();
            Debuger.Log("ResponseBattleRanking");
        }
    }
}
