/*
 * Plain data holders for chat: public channels with their message lists, private conversations
 * with the other role's details and messages, and a three-string record for showing one message.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Seed
{
    public class PublicChatChannel
    {
        public int tagId;
        public string showType = string.Empty;
        public string tagName = string.Empty;
        public int sendType;
        public int needLevel;
        /// <summary>
        /// Starts empty rather than null, so a new channel can take messages at once.
        /// </summary>
        public List<PublicChatMessage> messageList = new List<PublicChatMessage>();
    }
    public class PublicChatMessage
    {
        public long roleId;
        public string roleName = string.Empty;
        public string vipIcon = string.Empty;
        public string message = string.Empty;
        public string channelIcon = string.Empty;
        public string stringColor = string.Empty;
        /// <summary>
        /// Defaults to the world channel type when nothing sets it.
        /// </summary>
        public chat.MessageType type = chat.MessageType.WORLD;
    }
    public class PrivateChatChannel
    {
        public long roleId;
        public string roleName = string.Empty;
        public int roleCareer;
        public int roleLevel;
        public int roleVip;
        public string roleVipIcon = string.Empty;
        public int roleFight;
        public bool isFriend;
        public bool isSponsor;
        public bool isOverlook;
        /// <summary>
        /// Starts empty, like the public channel's list.
        /// </summary>
        public List<PrivateChatMessage> messageList = new List<PrivateChatMessage>();
    }
    public class PrivateChatMessage
    {
        /// <summary>
        /// False unless set, so a message counts as the other role's by default.
        /// </summary>
        public bool myMessage = false;
        public string message = string.Empty;
        public string time = string.Empty;
    }
    public class messageShow
    {
        public string channel = string.Empty;
        public string vip = string.Empty;
        public string message = string.Empty;
    }
}
