/*
 * Keeps the game's chat state in static lists and turns it into data for the chat views. Public
 * channels are built from the s_talk_info table. Each incoming server message is copied into every
 * channel whose showType accepts its type, and also goes to whichever main-city, fight and team
 * chat views are open. Each stored message is rendered as color-tagged text, with clickable ranges
 * for players, pets and items. Private conversations are kept per role id, together with an
 * ordered list of senders who have unread messages; curPrivateRoleId names the open conversation.
 * The frame instance itself only wires GUI events such as submitting text, switching tabs and
 * clicking a name.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Seed
{
    class ChatFrame : GUIFrame
    {
        /// <summary>
        /// The numeric value of this enum is the first field of a link's eventInfo string, and
        /// Chat_MessageEvent parses it back.
        /// </summary>
        private enum ChatEventType
        {
            Null,
            Player,
            Pet,
            Item
        }

        static public ChatFrame Instance = null;
        /// <summary>
        /// Tag id of the public tab on screen. Tag ids equal list positions, so this value also
        /// indexes publicChannelList directly.
        /// </summary>
        static public int curChannelTagId = 0;
        static public List<PublicChatChannel> publicChannelList = new List<PublicChatChannel>();
        static public List<PrivateChatChannel> privateChannelList = new List<PrivateChatChannel>();

        /// <summary>
        /// The property returns the same list object, so callers can still change its contents.
        /// </summary>
        static public List<PrivateChatChannel> PrivateChannelList
        {
            get 
            {
                return privateChannelList;
            }
        }

        /// <summary>
        /// Role ids of senders with unseen private messages, oldest first, with no duplicates; the
        /// last entry is the newest sender.
        /// </summary>
        static public List<long> newPrivateChatRoleIdList = new List<long>();
        /// <summary>
        /// Role id of the open private conversation. It is -1 until ShowPrivateChatUI first sets
        /// it, and outgoing private messages go to it.
        /// </summary>
        static public long curPrivateRoleId = -1;
        /// <summary>
        /// Role id taken from the last clicked player link; the role-tip buttons act on it.
        /// </summary>
        private int curRoleTipRoleId = 0;

        //查看玩家信息时用到
        static private long findProfileReportRoleId = 0;
 
        #region 公共聊天

        /// <summary>
        /// Rebuilds all chat state from scratch, which also drops private conversations and unread
        /// markers. Rows are read by id from 1 through GetDataCount, so those ids are expected to
        /// be contiguous. tagId is the row id minus 1, which keeps each channel's tagId equal to
        /// its list position: row 1 becomes tag 0 at index 0.
        /// </summary>
        static public void InitPublicChatChannel()
        {
            publicChannelList.Clear();
            privateChannelList.Clear();
            newPrivateChatRoleIdList.Clear();
            for (int i = 1; i <= s_talk_info.GetDataCount(); i++)
            {
                PublicChatChannel channel = new PublicChatChannel();
                s_talk_info.s_talk_info_data data = s_talk_info.GetDataById(i);

                channel.tagId = data.id - 1;
                channel.sendType = data.talk_id;
                channel.needLevel = data.level;
                channel.showType = data.talk_id_show;
                channel.tagName = App.game.multiLangMgr.GetText(data.text);
                channel.messageList.Clear();
                publicChannelList.Add(channel);
                // The tag ids of the channels with talk_id 2, 7 and 6 are published to
                // CounterpartMgr. A later row with the same talk_id overwrites an earlier one.
                if (data.talk_id == 2)
                {
                    CounterpartMgr.WorldID = data.id - 1;
                }
                if (data.talk_id == 7)
                {
                    CounterpartMgr.TeamID = data.id - 1;
                }
                if (data.talk_id == 6)
                {
                    CounterpartMgr.GuildID = data.id - 1;
                }
            }
        }

        /// <summary>
        /// Pushes the tab's stored messages to the chat view if the view is open, and records the
        /// tab even when it is not. tagId is used directly as a list index. The last argument is
        /// true unless the channel's sendType is 0.
        /// </summary>
        static public void SelectPublicChatMessageTag(int tagId = 0)
        {
            if (Chat.Instance != null)
            {
                Chat.Instance.SetMessage(GetChatMessageUIInfoByTagId(tagId), tagId, (publicChannelList[tagId].sendType != 0));
            }
            curChannelTagId = tagId;
        }

        /// <summary>
        /// Routes one incoming public message. Each channel whose comma-separated showType contains
        /// the message type gets its own copy and keeps at most 30, dropping the oldest. A copy is
        /// pushed to the chat view only when its channel is the tab on screen. Team room views get
        /// only PVEMATCH messages. The main-city and fight views get every message exactly once,
        /// whether or not any channel matched.
        /// </summary>
        static public void AddPublicChatMessage(chat.SendMessageResponse msgData)
        {
            for (int i = 0; i < publicChannelList.Count; i++)
            {
                // A showType such as "1,3" matches message types 1 and 3. Every entry must parse
                // as an integer or int.Parse throws.
                for (int j = 0; j < publicChannelList[i].showType.Split(',').Length; j++)
                {
                    int msgType = (int)msgData.type;
                    // Type 4 is treated as type 3, both for matching showType and for picking the
                    // channel icon and color.
                    if (msgType == 4)
                    {
                        msgType = 3;
                    }
                    if (msgType == int.Parse(publicChannelList[i].showType.Split(',')[j]))
                    {
                        PublicChatMessage message = new PublicChatMessage();

                        message.roleId = msgData.send_id;
                        message.roleName = msgData.send_name;
                        message.vipIcon = s_vip_info.GetDataById(msgData.send_vip).icon;
                        message.message = msgData.message_detail;
                        message.channelIcon = s_talk_show_info.GetDataById(msgType).image;
                        message.stringColor = s_talk_show_info.GetDataById(msgType).color;
                        //超链接要用到
                        message.type = msgData.type;

                        publicChannelList[i].messageList.Add(message);
                        // With the cap of 30, the 31st message removes index 0, so the list stays
                        // in arrival order.
                        if (publicChannelList[i].messageList.Count > 30)
                        {
                            publicChannelList[i].messageList.RemoveAt(0);
                        }
                        // Messages arriving on a tab that is not on screen are only stored; they
                        // appear when that tab is selected and its whole list is rendered.
                        if (publicChannelList[i].tagId == curChannelTagId)
                        {
                            if (Chat.Instance != null)
                            {
                                Chat.Instance.AddMessage(GetChatLastMessageUIInfoByTagId(publicChannelList[i].tagId));
                            }
                        }
                        //加到队伍聊天
                        if (TeamRoomFrame.Instance != null && msgData.type == chat.MessageType.PVEMATCH)
                        {
                            TeamRoomFrame.Instance.addMessage(message.roleName + ":",message.message);
                        }
                        if (TeamMultiRoomFrame.Instance != null && msgData.type == chat.MessageType.PVEMATCH)
                        {
                            TeamMultiRoomFrame.Instance.addMessage(message.roleName + ":", message.message);
                        }
                    }
                }
            }

            //加到首页聊天
            if (MainCityFunc.Instance != null)
            {
                // Passes a spacing of 8 instead of the default 15.
                messageShow comVar = analysisMessageData(msgData, 8);
                MainCityFunc.Instance.AddChatMessage(comVar.channel, comVar.vip, comVar.message);
            }
            if(FightChatFrame.Instance != null)
            {
                messageShow analysisString = analysisMessageData(msgData, 8);
                FightChatMessage message = new FightChatMessage();
                int type = (int)msgData.type;
                if(type == 4)
                {
                    type = 3;
                }
                // The stored type is the mapped one, while setLastFightChatMessage below receives
                // the unmapped type.
                message.type = type;
                message.channel = s_talk_show_info.GetDataById (type).image;
                message.vip = analysisString.vip;
                message.message = analysisString.message;
                FightChatFrame.Instance.messages.Add(message);
                FightChatFrame.Instance.setLastFightChatMessage((int)msgData.type);
                FightChatFrame.Instance.setFightChatMessage();
            }
        }

        /// <summary>
        /// Flattens a message into one display string for the main-city and fight views. The string
        /// is spaceCount leading spaces, then the sender as "[name]:" when a name is present, then
        /// the text wrapped in the type's color tag. LEGEND messages instead carry JSON whose
        /// messageId picks a localized template. The template is split on '#', the JSON values are
        /// placed between its pieces, and each piece is wrapped in the color tag. If parsing
        /// returns null, or chatType is not listed, only the prefix is returned.
        /// </summary>
        static private messageShow analysisMessageData(chat.SendMessageResponse msgData, int spaceCount = 15)
        {
            int msgType = (int)msgData.type;

            if (msgType == 4)
            {
                msgType = 3;
            }
            //类型，VIP，颜色，玩家
            string comBaseStr = s_talk_show_info.GetDataById(msgType).image;
            string comStringColor = s_talk_show_info.GetDataById(msgType).color;
            string comVipIcon = s_vip_info.GetDataById(msgData.send_vip).icon;
            string comRoleNameStr = msgData.send_name;
            string comStr = msgData.message_detail;
            string baseInfo = string.Empty;

            //前面的空格
            for (int i = 0; i < spaceCount ; i++)
            {
                baseInfo += " ";
            }
            //玩家名字
            if (!string.IsNullOrEmpty(comRoleNameStr))
            {
                baseInfo += "[" + comRoleNameStr + "]" + ":";
            }
            // For a LEGEND body, the localized sender prefix above is followed by the template
            // pieces and values.
            if (msgData.type == chat.MessageType.LEGEND)
            {
                JSONObject jsonObj = JSONObject.Parse(comStr);
                if (jsonObj != null)
                {
                    int messageId = (int)jsonObj.GetNumber("messageId");
                    int chatType = (int)jsonObj.GetNumber("type");
                    string str = App.game.multiLangMgr.GetText(messageId);
                    // These types put only the actor's name before the whole template and insert
                    // no values into it.
                    if (chatType == 1 || chatType == 2 || chatType == 5 || chatType == 6 || chatType == 7 || chatType == 8 || chatType == 12)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;
                        baseInfo += "[" + comStringColor + "]" + str + "[-]";
                    }
                    else if (chatType == 3 || chatType == 4)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        // Example: the template "A#B" with pet name P becomes A in color, then P
                        // without color, then B in color. Each branch needs the template to have
                        // at least as many '#'-separated pieces as it indexes.
                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        int petId = (int)jsonObj.GetNumber("petId");
                        int petQuality = (int)jsonObj.GetNumber("quality");
                        // The pet name comes from the first evolution row that matches both the
                        // pet id and the quality.
                        string petName = App.game.multiLangMgr.GetText(s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { petId.ToString(), petQuality.ToString() })[0].name);
                        baseInfo += petName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                    }
                    else if (chatType == 9)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        string groupName = jsonObj.GetString("name");
                        int groupId = (int)jsonObj.GetNumber("groupId");
                        baseInfo += groupName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                    }
                    else if (chatType == 10)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        int itemId = (int)jsonObj.GetNumber("itemId");
                        string itemName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(itemId).name);
                        baseInfo += itemName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                    }
                    else if (chatType == 11)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        int itemId = (int)jsonObj.GetNumber("itemId");
                        string itemName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(itemId).name);
                        // Type 11 needs three template pieces, filled in the order: piece, item
                        // name, piece, count, piece.
                        int itemCount = (int)jsonObj.GetNumber("number");
                        baseInfo += itemName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                        baseInfo += itemCount;
                        baseInfo += "[" + comStringColor + "]" + strArr[2] + "[-]";
                    }
                    else if (chatType == 13)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        int fashionId = (int)jsonObj.GetNumber("fashionId");
                        string fashionName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(fashionId).name);
                        baseInfo += fashionName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                    }
                    else if (chatType == 14)
                    {
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        baseInfo += roleName;

                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        int wingId = (int)jsonObj.GetNumber("wingId");
                        string wingName = App.game.multiLangMgr.GetText(s_wing_info.GetDataById(wingId).name_id);
                        baseInfo += wingName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                    }
                    else if (chatType == 15)
                    {
                        // Type 15 has no leading actor name; the names of the winning and losing
                        // groups fill the two gaps.
                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        string groupWin = jsonObj.GetString("group_win");
                        baseInfo += groupWin;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                        string groupLose = jsonObj.GetString("group_lose");
                        baseInfo += groupLose;
                        baseInfo += "[" + comStringColor + "]" + strArr[2] + "[-]";
                    }
                    else if (chatType == 16)
                    {
                        baseInfo += "[" + comStringColor + "]" + str + "[-]";
                    }
                    else if (chatType == 17)
                    {
                        // Type 17 puts the first piece before the raw role name, then places the
                        // score between the second and third pieces.
                        string[] strArr = str.Split('#');
                        baseInfo += "[" + comStringColor + "]" + strArr[0] + "[-]";
                        string roleName = jsonObj.GetString("roleName");
                        baseInfo += roleName;
                        baseInfo += "[" + comStringColor + "]" + strArr[1] + "[-]";
                        int score = (int)jsonObj.GetNumber("score");
                        baseInfo += score;
                        baseInfo += "[" + comStringColor + "]" + strArr[2] + "[-]";
                    }
                }
            }
            else 
            {
                baseInfo += "[" + comStringColor + "]" + comStr + "[-]";
            }
            messageShow analysisResult = new messageShow();
            analysisResult.channel = comBaseStr;
            analysisResult.vip = comVipIcon;
            analysisResult.message = baseInfo;
            return analysisResult;

        }

        /// <summary>
        /// Builds view data for one stored public message. message collects the color-tagged text,
        /// while eventMsgPureText mirrors the same text without color tags, so character positions
        /// in it match what the label shows. Each clickable name is recorded as a LabelEvent with
        /// inclusive begin and end positions in that plain text, plus an eventInfo of "kind,id".
        /// </summary>
        static private Chat.MessageUI GetChatMessageUIInfoByTagIdAndMessageId(int tagId,int messageId)
        { 
            Chat.MessageUI msg = new Chat.MessageUI();
            PublicChatMessage data = publicChannelList[tagId].messageList[messageId];
            
            //类型，VIP
            msg.typeName = data.channelIcon;
            msg.vipName = data.vipIcon;

            //玩家名称及超链接
            string message = string.Empty;
            string eventMsgPureText = string.Empty;
            if (!string.IsNullOrEmpty(data.roleName))
            {
                // If the localized name comes back as "Bob", the text becomes "Bob:", with beginId
                // 0 and endId 4 - 2 = 2. The range therefore covers the name but not the colon.
                int beginId = eventMsgPureText.Length;
                string roleName = App.game.multiLangMgr.GetText("roleName", data.roleName) + ":";

                message += roleName;
                eventMsgPureText += roleName;
                int endId = eventMsgPureText.Length - 2;
                ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                eventData.beginCharId = beginId; 
                eventData.endCharId = endId;
                eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + data.roleId.ToString();
                msg.eventList.Add(eventData);
            }

            // LEGEND bodies are parsed as JSON, and each branch appends the same pieces as
            // analysisMessageData while also recording links. A link's begin is taken before its
            // text is added to the plain text, and its end is taken after, minus one.
            if (data.type == chat.MessageType.LEGEND)
            {
                JSONObject jsonObj = JSONObject.Parse(data.message);
                if (jsonObj != null)
                {
                    int templateId = (int)jsonObj.GetNumber("messageId");
                    int chatType = (int)jsonObj.GetNumber("type");
                    string str = App.game.multiLangMgr.GetText(templateId);
                    int beginId = 0;
                    int endId = 0;
                    if (chatType == 1 || chatType == 2 || chatType == 5 || chatType == 6 || chatType == 7 || chatType == 8 || chatType == 12)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length-1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId; 
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        message += "[" + data.stringColor + "]" + str + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(str);
                    }
                    else if (chatType == 3 || chatType == 4)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        // After the actor link, the pet name between the first two template pieces
                        // gets a Pet link carrying petId.
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        int petId = (int)jsonObj.GetNumber("petId");
                        int petQuality = (int)jsonObj.GetNumber("quality");
                        string petName = App.game.multiLangMgr.GetText(s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" }, new string[] { petId.ToString(), petQuality.ToString() })[0].name);
                        beginId = eventMsgPureText.Length;
                        message += petName;
                        eventMsgPureText += CommonTools.RemoveStringColor(petName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData01 = new ChatMessage.LabelEvent();
                        eventData01.beginCharId = beginId;
                        eventData01.endCharId = endId;
                        eventData01.eventInfo = ((int)ChatEventType.Pet).ToString() + "," + petId.ToString();
                        msg.eventList.Add(eventData01);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                    }
                    else if (chatType == 9)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        string groupName = jsonObj.GetString("name");
                        int groupId = (int)jsonObj.GetNumber("groupId");
                        message += groupName;
                        eventMsgPureText += CommonTools.RemoveStringColor(groupName);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                    }
                    else if (chatType == 10)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        // The item name gets an Item link carrying itemId.
                        int itemId = (int)jsonObj.GetNumber("itemId");
                        string itemName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(itemId).name);
                        beginId = eventMsgPureText.Length;
                        message += itemName;
                        eventMsgPureText += CommonTools.RemoveStringColor(itemName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData01 = new ChatMessage.LabelEvent();
                        eventData01.beginCharId = beginId;
                        eventData01.endCharId = endId;
                        eventData01.eventInfo = ((int)ChatEventType.Item).ToString() + "," + itemId.ToString();
                        msg.eventList.Add(eventData01);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                    }
                    else if (chatType == 11)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        int itemId = (int)jsonObj.GetNumber("itemId");
                        string itemName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(itemId).name);
                        int itemCount = (int)jsonObj.GetNumber("number");
                        beginId = eventMsgPureText.Length;
                        message += itemName;
                        eventMsgPureText += CommonTools.RemoveStringColor(itemName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData01 = new ChatMessage.LabelEvent();
                        eventData01.beginCharId = beginId;
                        eventData01.endCharId = endId;
                        eventData01.eventInfo = ((int)ChatEventType.Item).ToString() + "," + itemId.ToString();
                        msg.eventList.Add(eventData01);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                        // The count is appended to both strings so that positions after it stay
                        // aligned.
                        message += itemCount;
                        eventMsgPureText += itemCount;
                        message += "[" + data.stringColor + "]" + strArr[2] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[2]);
                    }
                    else if (chatType == 13)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        // The fashion name is looked up in the item table and linked as the Item
                        // kind, carrying the fashion id.
                        int fashionId = (int)jsonObj.GetNumber("fashionId");
                        string fashionName = App.game.multiLangMgr.GetText(s_item_info.GetDataById(fashionId).name);
                        beginId = eventMsgPureText.Length;
                        message += fashionName;
                        eventMsgPureText += CommonTools.RemoveStringColor(fashionName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData01 = new ChatMessage.LabelEvent();
                        eventData01.beginCharId = beginId;
                        eventData01.endCharId = endId;
                        eventData01.eventInfo = ((int)ChatEventType.Item).ToString() + "," + fashionId.ToString();
                        msg.eventList.Add(eventData01);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                    }
                    else if (chatType == 14)
                    {
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));

                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        int wingId = (int)jsonObj.GetNumber("wingId");
                        string wingName = App.game.multiLangMgr.GetText(s_wing_info.GetDataById(wingId).name_id);
                        message += wingName;
                        eventMsgPureText += CommonTools.RemoveStringColor(wingName);
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                    }
                    else if (chatType == 15)
                    {
                        // Types 15 and 16 record no links, so only the colored text is built for
                        // them.
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        string groupWin = jsonObj.GetString("group_win");
                        message += groupWin;
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        string groupLose = jsonObj.GetString("group_lose");
                        message += groupLose;
                        message += "[" + data.stringColor + "]" + strArr[2] + "[-]";
                    }
                    else if (chatType == 16)
                    {
                        message += "[" + data.stringColor + "]" + str + "[-]";
                    }
                    else if (chatType == 17)
                    {
                        // Type 17 places the actor link in the middle: the plain text gets the
                        // first template piece first, so the link begins after that piece.
                        string[] strArr = str.Split('#');
                        message += "[" + data.stringColor + "]" + strArr[0] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[0]);
                        int roleId = (int)jsonObj.GetNumber("roleId");
                        string roleName = App.game.multiLangMgr.GetText("roleName", jsonObj.GetString("roleName"));
                        beginId = eventMsgPureText.Length;
                        message += roleName;
                        eventMsgPureText += CommonTools.RemoveStringColor(roleName);
                        endId = eventMsgPureText.Length - 1;
                        ChatMessage.LabelEvent eventData = new ChatMessage.LabelEvent();
                        eventData.beginCharId = beginId;
                        eventData.endCharId = endId;
                        eventData.eventInfo = ((int)ChatEventType.Player).ToString() + "," + roleId.ToString();
                        msg.eventList.Add(eventData);
                        int score = (int)jsonObj.GetNumber("score");
                        message += "[" + data.stringColor + "]" + strArr[1] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[1]);
                        message += score;
                        eventMsgPureText += score;
                        message += "[" + data.stringColor + "]" + strArr[2] + "[-]";
                        eventMsgPureText += CommonTools.RemoveStringColor(strArr[2]);
                    }
                }
            }
            else
            {
                // Ordinary messages carry no links; the plain text still receives their text
                // without color tags.
                message += "[" + data.stringColor + "]" + data.message + "[-]";
                eventMsgPureText += CommonTools.RemoveStringColor(data.message);
            }

            msg.message = message;

            return msg;
        }

        /// <summary>
        /// Renders the newest message of a channel. The channel must hold at least one message, as
        /// it does right after AddPublicChatMessage stores one.
        /// </summary>
        static private Chat.MessageUI GetChatLastMessageUIInfoByTagId(int id)
        {
            return GetChatMessageUIInfoByTagIdAndMessageId(id, publicChannelList[id].messageList.Count-1);
        }

        /// <summary>
        /// Renders every stored message of the channel, oldest first.
        /// </summary>
        static public List<Chat.MessageUI> GetChatMessageUIInfoByTagId(int id)
        {
            List<Chat.MessageUI> messageList = new List<Chat.MessageUI>();

            for (int i = 0; i < publicChannelList[id].messageList.Count; i++)
            {
                messageList.Add(GetChatMessageUIInfoByTagIdAndMessageId(id, i));
            }

            return messageList;
        }

        /// <summary>
        /// Builds one tab per channel, except the channel whose tagId is 3, which gets no tab. Each
        /// tab's type carries the channel's tag id.
        /// </summary>
        static private List<Chat.TagUI> GetChatTagUIInfo()
        {
            List<Chat.TagUI> tagList = new List<Chat.TagUI>();
            for (int i = 0; i < publicChannelList.Count; i++)
            {
                if (publicChannelList[i].tagId == 3)
                {
                    continue;
                }
                Chat.TagUI tag = new Chat.TagUI();
                tag.name = publicChannelList[i].tagName;
                tag.type = publicChannelList[i].tagId;
                tagList.Add(tag);
            }

            return tagList;
        }

        #endregion

        #region 私聊

        /// <summary>
        /// Stores one incoming private message. A sender seen for the first time gets a new
        /// conversation appended at the end. The sender's level, VIP, friend flag and combat value
        /// are refreshed on every message. If the conversation is not the open one, the sender
        /// moves to the end of the unread list. If it is open and the private view exists, the line
        /// is shown at once. The friend menu hint is raised in both cases.
        /// </summary>
        static public void AddPrivateChatMessage(chat.SendMessageResponse msgData)
        {
            int curPrivateRoleListId = GetPrivateChatListIndexByRoleId(msgData.send_id);
            if (curPrivateRoleListId == -1)
            {
                PrivateChatChannel privateChannel = new PrivateChatChannel();
                privateChannel.roleId = msgData.send_id;
                privateChannel.roleName = msgData.send_name;
                privateChannel.roleCareer = msgData.career;
                privateChannel.messageList.Clear();
                privateChannelList.Add(privateChannel);
                curPrivateRoleListId = privateChannelList.Count - 1;
            }

            PrivateChatMessage message = new PrivateChatMessage();
            message.message = msgData.message_detail;
            message.myMessage = false;
            message.time = App.game.timeMgr.GetTheCurrentTimeHMS();

            privateChannelList[curPrivateRoleListId].roleLevel = msgData.send_level;
            privateChannelList[curPrivateRoleListId].roleVip = msgData.send_vip;
            privateChannelList[curPrivateRoleListId].roleVipIcon = s_vip_info.GetDataById(msgData.send_vip).icon;
            privateChannelList[curPrivateRoleListId].isFriend = msgData.is_friend;
            privateChannelList[curPrivateRoleListId].roleFight = msgData.combat;
            privateChannelList[curPrivateRoleListId].messageList.Add(message);

            if (curPrivateRoleId != msgData.send_id)
            {
                AddNewPrivateChat(msgData.send_id);
            }

            if (PrivateChatFrame.Instance != null && curPrivateRoleId == msgData.send_id)
            {
                string baseInfo = privateChannelList[curPrivateRoleListId].roleName + "(" + message.time + ")";
                if(!privateChannelList[curPrivateRoleListId].isFriend)
                {
                    baseInfo += App.game.multiLangMgr.GetText(700529);
                }
                // Received lines use a different color tag from the player's own lines.
                string msg = "[7cff82]" + message.message + "[-]";
                AddPrivateChatMessageUpdateUI(baseInfo, msg, false);
            }
            App.game.localUserData.menuMgr.SpecialMenuHint("friend", true);

        }

        /// <summary>
        /// Sends the player's text to the open conversation. A conversation for curPrivateRoleId
        /// must already exist, because its index is used without a -1 check. Both paths into
        /// ShowPrivateChatUI leave one in place. The line is stored and shown locally before the
        /// server request is sent.
        /// </summary>
        static public void AddPrivateChatMessage(string message)
        {
            long tmpRoleId = curPrivateRoleId;
            int curRoleListId = GetPrivateChatListIndexByRoleId(tmpRoleId);
            PrivateChatMessage messageData = new PrivateChatMessage();
            messageData.message = message;
            messageData.myMessage = true;
            messageData.time = App.game.timeMgr.GetTheCurrentTimeHMS();
            privateChannelList[curRoleListId].messageList.Add(messageData);
            privateChannelList[curRoleListId].isSponsor = true;
            if (PrivateChatFrame.Instance != null)
            {
                string baseInfo = App.game.localUserData.Nickname + "(" + messageData.time + ")";
                string msg = "[7cfeff]" + messageData.message + "[-]";
                AddPrivateChatMessageUpdateUI(baseInfo, msg, true);
            }

            MsgChat.SendMessage(chat.MessageType.PRIVATE,message,tmpRoleId);
        }

        /// <summary>
        /// Adds a localized notice to the open conversation. The notice is stored as the player's
        /// own message with an empty time. GetPrivateChatMessageUIInfo uses that empty time to
        /// render it as a notice line with no message body.
        /// </summary>
        static public void PrivateChatTargetNotOnline()
        {
            long tmpRoleId = curPrivateRoleId;
            int curRoleListId = GetPrivateChatListIndexByRoleId(tmpRoleId);
            if(curRoleListId > -1)
            {
                PrivateChatMessage messageData = new PrivateChatMessage();
                messageData.message = App.game.multiLangMgr.GetText(700530);
                messageData.myMessage = true;
                messageData.time = string.Empty;
                privateChannelList[curRoleListId].messageList.Add(messageData);

                if (PrivateChatFrame.Instance != null)
                {
                    string baseInfo = messageData.message;
                    string msg = string.Empty;
                    AddPrivateChatMessageUpdateUI(baseInfo, msg, true);
                }
            }
        }

        /// <summary>
        /// The line is built only when the private frame is open, and it is handed to the
        /// PrivateChat singleton.
        /// </summary>
        static private void AddPrivateChatMessageUpdateUI(string baseStr, string message, bool myMessage)
        {
            if (PrivateChatFrame.Instance != null)
            {
                PrivateChat.MessageUI comVar = new PrivateChat.MessageUI();

                comVar.baseInfo = baseStr;
                comVar.message = message;
                comVar.isMyMessage = myMessage;
                PrivateChat.Instance.AddMessage(comVar);
            }
        }

        /// <summary>
        /// Searches the list linearly and returns -1 when the role has no conversation.
        /// </summary>
        static public int GetPrivateChatListIndexByRoleId(long roleId)
        {
            for (int i=0; i< privateChannelList.Count; i++)
            {
                if (privateChannelList[i].roleId == roleId)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Opens a conversation. If one is stored, the view is shown at once with its history.
        /// Otherwise the role id is remembered and a profile request is sent, and
        /// ShowPrivateChatByNetData creates the conversation when it handles the reply. Only one
        /// such request can be tracked, because a second call overwrites the remembered id.
        /// </summary>
        static public void ShowPrivateChat(long roleId)
        {
            int roleListId = GetPrivateChatListIndexByRoleId(roleId);
            if (roleListId > -1)
            {                
                string career = CommonTools.GetHeadIcon(privateChannelList[roleListId].roleCareer);
                string vipIcon = privateChannelList[roleListId].roleVipIcon;
                int level = privateChannelList[roleListId].roleLevel;
                ShowPrivateChatUI(career, vipIcon, level, true, roleId);
            }
            else
            {
                findProfileReportRoleId = roleId;
                MsgProfile.SendFindProfileReport(roleId, 0);
            }
        }

        /// <summary>
        /// Creates the conversation from the profile reply and opens it without history. The
        /// conversation is keyed by the remembered role id, not by anything in the reply.
        /// </summary>
        static public void ShowPrivateChatByNetData(profile.FindProfileReportResponse msgData)
        {
            PrivateChatChannel privateChannel = new PrivateChatChannel();
            privateChannel.roleId = findProfileReportRoleId;
            privateChannel.roleName = msgData.nick_name;
            privateChannel.roleCareer = msgData.career;
            privateChannel.roleLevel = msgData.level;
            privateChannel.roleVip = msgData.vip;
            privateChannel.roleVipIcon = s_vip_info.GetDataById(msgData.vip).icon;
            privateChannel.messageList.Clear();
            privateChannelList.Add(privateChannel);

            string career = CommonTools.GetHeadIcon(privateChannel.roleCareer);
            string vipIcon = privateChannel.roleVipIcon;
            int level = privateChannel.roleLevel;
            ShowPrivateChatUI(career, vipIcon, level, false, findProfileReportRoleId);
        }

        /// <summary>
        /// Registers and shows the private frame and fills its header. History is loaded only when
        /// asked for. The role's unread marker is then cleared, and the role becomes the open
        /// conversation.
        /// </summary>
        static private void ShowPrivateChatUI(string career, string vip, int level, bool hadChatMessgae, long roleId)
        {
            PrivateChatFrame.Register(true);
            PrivateChat.Instance.SetUI(career, vip, level);
            if (hadChatMessgae)
            {
                PrivateChat.Instance.SetMessage(GetPrivateChatMessageUIInfo(roleId));
            }
            RemovePrivateChatRoleId(roleId);

            curPrivateRoleId = roleId;
        }

        /// <summary>
        /// Rebuilds view lines from the stored messages. Own lines show the player's nickname and
        /// the time. Notice lines, which are own messages with an empty time, show the notice
        /// alone. Received lines show the partner's name and the time, plus a localized suffix when
        /// the partner is not a friend. Returns null when the role has no conversation.
        /// </summary>
        static private List<PrivateChat.MessageUI> GetPrivateChatMessageUIInfo(long roleId)
        {
            int roleListId = GetPrivateChatListIndexByRoleId(roleId);

            if (roleListId > -1)
            {
                List<PrivateChat.MessageUI> messageList = new List<PrivateChat.MessageUI>();
                PrivateChatChannel data = privateChannelList[roleListId];

                for (int i = 0; i < data.messageList.Count; i++)
                {
                    PrivateChat.MessageUI msg = new PrivateChat.MessageUI();
                    msg.isMyMessage = data.messageList[i].myMessage;
                    if (data.messageList[i].myMessage)
                    {
                        if (!string.IsNullOrEmpty(data.messageList[i].time))
                        {
                            msg.baseInfo = App.game.localUserData.Nickname + "(" + data.messageList[i].time + ")";
                            msg.message = "[7cfeff]" + data.messageList[i].message + "[-]";
                        }
                        else
                        {
                            msg.baseInfo = data.messageList[i].message;
                            msg.message = string.Empty;                        
                        }
                    }
                    else
                    {
                        msg.baseInfo = data.roleName + "(" + data.messageList[i].time + ")";
                        if (!data.isFriend)
                        {
                            msg.baseInfo += App.game.multiLangMgr.GetText(700529);
                        }
                        msg.message = "[7cff82]" + data.messageList[i].message + "[-]";
                    }
                    messageList.Add(msg);
                }

                return messageList;
            }
            return null;
        }

        /// <summary>
        /// Removing before adding keeps each role in the list once and moves a repeat sender to the
        /// end, so the last entry is always the newest sender.
        /// </summary>
        static private void AddNewPrivateChat(long roleId)
        {
            if (newPrivateChatRoleIdList.Contains(roleId))
            {
                newPrivateChatRoleIdList.Remove(roleId);
            }
            newPrivateChatRoleIdList.Add(roleId);
        }

        static private void RemovePrivateChatRoleId(long roleId)
        {
            if (newPrivateChatRoleIdList.Contains(roleId))
            {
                newPrivateChatRoleIdList.Remove(roleId);
            }
        }

        /// <summary>
        /// Returns the most recent unread sender, or -1 when there is none.
        /// </summary>
        static public long GetTheNewPrivateChatRoleId()
        {
            if (newPrivateChatRoleIdList.Count > 0)
            {
                return newPrivateChatRoleIdList[newPrivateChatRoleIdList.Count - 1];
            }
            return -1;
        }

        /// <summary>
        /// Sets the flag only on an existing conversation; an unknown role is ignored.
        /// </summary>
        static public void OverlookPrivateChatByRoleId(long roleId)
        {
            int roleListId = GetPrivateChatListIndexByRoleId(roleId);
            if (roleListId > -1)
            {
                privateChannelList[roleListId].isOverlook = true;
            }
        }

        static public bool NewPrivateChatListIsNull()
        {
            if(newPrivateChatRoleIdList.Count > 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Registers the frame. With open set, it also shows the frame, fills the tabs with tab 0
        /// selected, and loads tab 0's messages.
        /// </summary>
        public static void Register(bool open = false)
        {
            App.game.guiMgr.RegisterFrame<ChatFrame>("Chat");
            if(open)
            {
                App.game.guiMgr.ShowFrame("Chat");
                Chat.Instance.SetTag(GetChatTagUIInfo(), 0);
                SelectPublicChatMessageTag(0);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Chat");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Chat_ClickBg", Chat_ClickBg);
            App.game.guiMgr.RegisterEvent("Chat_Close", Chat_Close);
            App.game.guiMgr.RegisterEvent("Chat_Submit", Chat_Submit);
            App.game.guiMgr.RegisterEvent("Chat_Tag", Chat_Tag);
            App.game.guiMgr.RegisterEvent("Chat_MessageEvent", Chat_MessageEvent);

            App.game.guiMgr.RegisterEvent("Chat_RoleTipCheck", Chat_RoleTipCheck);
            App.game.guiMgr.RegisterEvent("Chat_RoleTipFriend", Chat_RoleTipFriend);
            App.game.guiMgr.RegisterEvent("Chat_RoleTipPrivateChat", Chat_RoleTipPrivateChat);

            // The GUI's close event for this frame uses the same handler as the close button.
            App.game.guiMgr.RegisterCloseEvent("Chat", Chat_Close);

        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Chat_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Chat_Close");
            App.game.guiMgr.UnRegisterEvent("Chat_Submit");
            App.game.guiMgr.UnRegisterEvent("Chat_Tag");
            App.game.guiMgr.UnRegisterEvent("Chat_MessageEvent");

            App.game.guiMgr.UnRegisterEvent("Chat_RoleTipCheck");
            App.game.guiMgr.UnRegisterEvent("Chat_RoleTipFriend");
            App.game.guiMgr.UnRegisterEvent("Chat_RoleTipPrivateChat");

            App.game.guiMgr.UnRegisterCloseEvent("Chat");
        }

        /// <summary>
        /// Closing is followed by unregistering the frame, so opening it again has to go through
        /// Register.
        /// </summary>
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Chat");
            UnRegister();
        }

        private void Chat_ClickBg(string msg)
        {
            CloseDialog();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void Chat_Close(string msg)
        {
            CloseDialog();
        }

        /// <summary>
        /// Sends the input to the channel of the current tab. If sendType is 6 while MyGuildId is
        /// 0, a localized notice is shown locally through AddPublicChatMessage and nothing is sent.
        /// A player below the channel's level gets a tip and the input is cleared. Blank input is
        /// dropped after the field is cleared.
        /// </summary>
        private void Chat_Submit(string msg)
        {
            //加上没公会时不能发信息的提示
            if(publicChannelList[curChannelTagId].sendType == 6 && App.game.localUserData.MyGuildId == 0)
            {
                AddPublicChatMessage(new chat.SendMessageResponse()
                {
                    type = chat.MessageType.GROUP,
                    send_name = string.Empty,
                    send_vip = 0,
                    message_detail = App.game.multiLangMgr.GetText(7400387)
                });
                return;
            }

            if (App.game.localUserData.Level < publicChannelList[curChannelTagId].needLevel)
            {
                ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText(700527, publicChannelList[curChannelTagId].needLevel.ToString()));
                Chat.Instance.inputLab.value = string.Empty;
                return;
            }
            string str = Chat.Instance.inputLab.value;
            Chat.Instance.inputLab.value = string.Empty;
            if (string.IsNullOrEmpty(str.Trim()))
            {
                return;
            }
            // The text is filtered first and then stripped of color tags, so typed markup does not
            // reach the rendered text.
            str = CommonTools.TextFilter(str);
            str = CommonTools.RemoveStringColor(str);
            MsgChat.SendMessage((chat.MessageType)publicChannelList[curChannelTagId].sendType, str);
        }

        /// <summary>
        /// Tab events carry the tag id as text; selecting the tab already on screen does nothing.
        /// </summary>
        private void Chat_Tag(string msg)
        {
            int tagId = int.Parse(msg);

            if (curChannelTagId == tagId)
            {
                return;
            }

            SelectPublicChatMessageTag(tagId);
        }

        /// <summary>
        /// Link events carry the "kind,id" string built in GetChatMessageUIInfoByTagIdAndMessageId.
        /// Only player links do anything here, and clicking the player's own name is ignored.
        /// Otherwise the id is kept for the tip buttons and a profile request is sent with 1 as its
        /// second argument, where ShowPrivateChat passes 0.
        /// </summary>
        private void Chat_MessageEvent(string msg)
        {
            int type = int.Parse(msg.Split(',')[0]);
            int roleId = int.Parse(msg.Split(',')[1]);
            if (type == (int)ChatEventType.Player)
            {
                if (roleId == App.game.localUserData.UserID)
                {
                    return;
                }
                curRoleTipRoleId = roleId;
                MsgProfile.SendFindProfileReport(roleId, 1);
            }
        }

        /// <summary>
        /// Fills the role tip from a profile reply, using the head icon for the career and the VIP
        /// icon from the table.
        /// </summary>
        public void ShowRoleTip(profile.FindProfileReportResponse msgData)
        {
            string career = CommonTools.GetHeadIcon(msgData.career);
            string vipIcon = s_vip_info.GetDataById(msgData.vip).icon;
            int level = msgData.level;
            string roleName = msgData.nick_name;
            Chat.Instance.ShowRoleTip(career, roleName, vipIcon, level);
        }

        /// <summary>
        /// The three tip buttons act on the player from the last clicked player link.
        /// </summary>
        private void Chat_RoleTipCheck(string msg)
        {
            MsgProfile.SendProfileInfo(curRoleTipRoleId);
        }

        private void Chat_RoleTipFriend(string msg)
        {
            FriendsKrMgr.Instance.SendAddFriend(curRoleTipRoleId);
        }

        private void Chat_RoleTipPrivateChat(string msg)
        {
            ShowPrivateChat(curRoleTipRoleId);
        }

    }
}
