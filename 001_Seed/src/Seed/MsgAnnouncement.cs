/*
 * Requests the server announcement with an empty GetAnnouncement message under id (21, 0). On
 * reply, it registers the dynamic announcement frame and passes it the content text.
 */
using announcement;

namespace Seed
{
    class MsgAnnouncement
    {
        public static void SendGetAnnouncement()
        {
            GetAnnouncement get = new GetAnnouncement();
            byte[] buffer = SysUtil.GetByteFromProtoBuf(get);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(21, 0), buffer);
            App.game.netMgr.SendMsg(netMsg);
            Debuger.Log("SendGetAnnouncement");
        }

        public static void ResponseGetAnnouncement(NetMsg msg)
        {
            Debuger.Log("ResponseGetAnnouncement");
            GetAnnouncementResponse get = new GetAnnouncementResponse();
            get = SysUtil.DeserializeProtobuf<GetAnnouncementResponse>(msg.Value);
            string content = get.content;
            Debuger.Log("ResponseGetAnnouncement content:" + content);
            // The content is added only when no DynamicAnnouncementFrame exists yet; if one is
            // already open, the reply is not shown.
            if (null == DynamicAnnouncementFrame.Instance)
            {
                DynamicAnnouncementFrame.Register();
                DynamicAnnouncementFrame.addAnnouncements(content);
            }
        }
    }
}
