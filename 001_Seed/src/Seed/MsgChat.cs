/*
 * Handles chat and PVE emotion traffic with the server. Send methods fill a protobuf request,
 * serialize it, wrap it in a NetMsg under an id from SysUtil.MsgIdSplice and pass it to the
 * network manager. Response methods deserialize the payload and push the result into UI frames:
 * mute replies become a localized tip, chat goes to the private or public list, and world chat and
 * match emotions also appear as bubbles over actors. The class keeps no state between calls.
 */
namespace Seed {
using UnityEngine;

internal class MsgChat
{
    //回应是否是禁言
    public static void ResponseLock(NetMsg msg)
    {
        chat.LockResponse rp=SysUtil.DeserializeProtobuf<chat.LockResponse>(msg.Value);
        Debuger.Log("ResponseLock : "+rp.lockedAt);
        // The lock timestamp is converted to a DateTime, then its parts are passed in the order
        // year, month, day, hour, minute as arguments to localized text 700325.
        System.DateTime dt=TimeMgr.FormatStamp(rp.lockedAt);
        string year=dt.Year.ToString();
        string month=dt.Month.ToString();
        string day=dt.Day.ToString();
        string hour=dt.Hour.ToString();
        string minute=dt.Minute.ToString();
        // Parts use plain int ToString, so they are not zero-padded: minute 5 becomes "5", not
        // "05".
        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700325,new string[] {year,month,day,hour,minute}));
    }

    //【聊天】【5】client to server
    public static void SendMessage(chat.MessageType type, string str, long target = 0)
	{
        chat.SendMessage smsg = new chat.SendMessage();
        smsg.type = type;
        smsg.detail = str;
        // target_id is set only for PRIVATE messages; for every other type the target argument,
        // default 0, is ignored.
        if (type == chat.MessageType.PRIVATE)
        {
            smsg.target_id = target;
        }
        byte[] bt=SysUtil.GetByteFromProtoBuf(smsg);
        NetMsg ns=new NetMsg(SysUtil.MsgIdSplice(13,10),bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendMessage");
    }

	//【聊天】【5】server to client
	public static void ResponseMessage(NetMsg msg)
	{
        chat.SendMessageResponse m=SysUtil.DeserializeProtobuf<chat.SendMessageResponse>(msg.Value);
        // Only PRIVATE goes to the private list; every other type, WORLD included, goes to the
        // public list.
        if (m.type == chat.MessageType.PRIVATE)
        {
            ChatFrame.AddPrivateChatMessage(m);
        }
        else
        {
            ChatFrame.AddPublicChatMessage(m);
        }
        // WORLD messages are also shown as a bubble over the sender, and only when an
        // ActorBloodFrame instance exists; other types get no bubble.
        switch(m.type)
        {
            case chat.MessageType.WORLD:
                {
                    if (ActorBloodFrame.Instance != null)
                    {
                        ActorBloodFrame.Instance.AddChatBubble(m.send_id, m.message_detail);
                    }

                }
                break;
            default:
                break;
        }
        Debuger.Log("ResponseMessage");
    }

	//【聊天】【6】server to client
	public static void ResponseSystemNotice(NetMsg msg)
	{
        chat.SystemNoticeResponse m=SysUtil.DeserializeProtobuf<chat.SystemNoticeResponse>(msg.Value);

        // Notices that arrive outside NpcSceneState are dropped, not queued for later.
        if (App.game.sceneMgr.State is NpcSceneState)
        {
            NoticeFrame.AddNotice(m.info);
        }

        Debuger.Log("ResponseSystemNotice");
    }

    /// <summary>
    /// 【pve星际对决】【131】client to server
    /// </summary>
    /// <param name="emotionID"></param>
    public static void SendPveMatchEmotion(int emotionID)
    {
        pve.PveMatchSendEmotion smsg = new pve.PveMatchSendEmotion();
        smsg.emotion_id = emotionID;
        byte[] bt = SysUtil.GetByteFromProtoBuf(smsg);
        NetMsg ns = new NetMsg(SysUtil.MsgIdSplice(4, 131), bt);
        App.game.netMgr.SendMsg(ns);
        Debuger.Log("SendPveMatchEmotion");
    }
    /// <summary>
    /// pve表情 回应
    /// </summary>
    /// <param name="msg"></param>
    public static void ResponsePveMatchEmotion(NetMsg msg)
    {
        pve.PveMatchSendEmotionResponse rp = SysUtil.DeserializeProtobuf<pve.PveMatchSendEmotionResponse>(msg.Value);
        // The bubble is built only while both the team members and battle player info frames
        // exist. The emotion id is looked up in s_multi_facework_info, and the localized text of
        // its describe_id is shown over rp.role_id.
        if (TeamMembersFrame.Instance != null && BattlePlayerInfoFrame.Instance != null)
        {
            string txt = App.game.multiLangMgr.GetText(s_multi_facework_info.GetDataById(rp.emotion_id).describe_id, null);

            if (ActorBloodFrame.Instance != null)
            {
                ActorBloodFrame.Instance.AddChatBubble(rp.role_id, txt);
            }
        }
        Debuger.Log("ResponsePveMatchEmotion");
    }
}

}
