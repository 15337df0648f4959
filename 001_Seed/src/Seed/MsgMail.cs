/*
 * Each mailbox action pairs a Send method, which starts the connecting indicator and sends a group
 * 26 request, with a Response method. The Response updates MailMgr, the unread count in
 * localUserData.curMailNum and whichever frames are open, then ends the indicator. Only the list
 * reply rebuilds MailMgr from server data. The read, collect and delete replies change the local
 * copy without reading the reply body. The unread-count request and the new-mail push never start
 * or end the indicator.
 */
namespace Seed
{
    /// <summary>
    /// Send and receive handlers for the mailbox, message group 26. MailMgr holds the list, and the
    /// mail a reply acts on is MailMgr.CurMailID, which the screens set before they send.
    /// </summary>
    internal class MsgMail
    {
        public static void FindMail()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("FindMail");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new mail.FindMail());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 1), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void FindMailResponse(NetMsg msg)
        {
            mail.FindMailResponse response = SysUtil.DeserializeProtobuf<mail.FindMailResponse>(msg.Value);
            // The list is cleared and rebuilt whole, so mails gone on the server disappear and a
            // repeated reply does not duplicate entries.
            MailMgr.Instance.ClearMailList();
            foreach (mail.MailInfo data in response.mails)
            {
                MailInfo info = new MailInfo();
                info.id = data.id;
                info.title = data.title;
                info.content = data.content;
                info.state = (int)data.state;
                info.time = data.time;
                info.remaintime = data.remain_time;
                // Each attachment's type, item id and count are copied; a mail without attachments
                // keeps an empty MailItemList.
                foreach (lib.Item item in data.items)
                {
                    MailItemData itemData = new MailItemData();
                    itemData.type = (int)item.type;
                    itemData.id = item.item_id;
                    itemData.count = item.num;
                    info.MailItemList.Add(itemData);
                }
                // bOther marks a mail whose attachments are still to be collected.
                info.bOther = info.MailItemList.Count > 0 && data.state != mail.State.RECEIVED;
                MailMgr.Instance.AddMail(info);
            }
            MailMgr.Instance.SortMail();
            // The unread count is recomputed from the rebuilt list rather than kept from the last
            // push, so it matches what the screen lists.
            App.game.localUserData.curMailNum = MailMgr.Instance.GetCloseMailCount();
            // The first list reply opens the screen and adds every row; later replies refresh the
            // rows already there.
            if (MailFrame.Instance == null)
            {
                MailFrame.Register();
                App.game.guiMgr.ShowFrame("Mail", false);
                MailFrame.Instance.AddMails();
            }
            else
            {
                MailFrame.Instance.UpdateMails();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("FindMailResponse");
        }

        public static void ReadMail(long id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("ReadMail " + id);
            mail.ReadMail request = new mail.ReadMail();
            request.id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 3), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ReadMailResponse(NetMsg msg)
        {
            // The id sent by ReadMail is not used here; the mail updated is MailMgr.CurMailID, so
            // it must still name that mail when the reply arrives.
            MailInfo info = MailMgr.Instance.GetMailById(MailMgr.Instance.CurMailID);
            // Only an unread CLOSE mail becomes OPEN; a mail that is already OPEN or RECEIVED
            // keeps its state.
            if (info != null && info.state == (int)mail.State.CLOSE)
            {
                info.state = (int)mail.State.OPEN;
            }
            App.game.localUserData.curMailNum = MailMgr.Instance.GetCloseMailCount();
            if (MailFrame.Instance != null)
            {
                MailFrame.Instance.UpdateCurMailState();
            }
            // The content frame is registered and shown on every read reply, then built and filled
            // from the current mail.
            MailContentFrame.Register();
            App.game.guiMgr.ShowFrame("MailContent", false);
            MailContentFrame.Instance.InitItemPage();
            MailContentFrame.Instance.UpdateCurMail();
            ConnectingFrame.EndConnect();
            Debuger.Log("ReadMailResponse");
        }

        public static void ReceiveAttachment(long id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("ReceiveAttachment " + id);
            mail.ReceiveAttachment request = new mail.ReceiveAttachment();
            request.id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 5), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void ReceiveAttachmentResponse(NetMsg msg)
        {
            // The reply body is not read; MailMgr changes its local copy, and the count and every
            // open screen are refreshed from it.
            MailMgr.Instance.ClearMailItems();
            App.game.localUserData.curMailNum = MailMgr.Instance.GetCloseMailCount();
            if (MailFrame.Instance != null)
            {
                // Lets the collect-all run send its next request.
                MailFrame.Instance.hasResponsed = true;
                MailFrame.Instance.UpdateCurMailState();
            }
            if (MailContentFrame.Instance != null)
            {
                MailContentFrame.Instance.UpdateCurMail();
            }
            if (MainCityFuncFrame.Instance != null)
            {
                MainCityFuncFrame.Instance.UpdateMailCount();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ReceiveAttachmentResponse");
        }

        public static void DelMail(long id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("DelMail " + id);
            mail.DelMail request = new mail.DelMail();
            request.id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 7), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void DelMailResponse(NetMsg msg)
        {
            MailMgr.Instance.DelCurMail();
            if (MailFrame.Instance != null)
            {
                MailFrame.Instance.UpdateMails();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("DelMailResponse");
        }

        public static void DelOpenMail()
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("DelOpenMail");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new mail.DelOpenMail());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 9), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void DelOpenMailResponse(NetMsg msg)
        {
            // Opened mails are removed locally without re-listing, and curMailNum is not
            // recomputed here.
            MailMgr.Instance.DelOpenMails();
            if (MailFrame.Instance != null)
            {
                MailFrame.Instance.UpdateMails();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("DelOpenMailResponse");
        }

        /// <summary>
        /// Asks only for the number of unread mails, for the main screen's mail icon.
        /// </summary>
        public static void FindCloseMail()
        {
            Debuger.Log("FindCloseMail");
            byte[] bytes = SysUtil.GetByteFromProtoBuf(new mail.FindCloseMail());
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(26, 11), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void FindCloseMailResponse(NetMsg msg)
        {
            mail.FindCloseMailResponse response = SysUtil.DeserializeProtobuf<mail.FindCloseMailResponse>(msg.Value);
            // The server's number replaces the local count outright.
            App.game.localUserData.curMailNum = response.number;
            if (MainCityFuncFrame.Instance != null)
            {
                MainCityFuncFrame.Instance.UpdateMailCount();
            }
            Debuger.Log("FindCloseMailResponse " + response.number);
        }

        /// <summary>
        /// Server push when mail arrives: the mail icon is added to the main screen.
        /// </summary>
        public static void HasNewMailResponse(NetMsg msg)
        {
            mail.HasNewMailResponse response = SysUtil.DeserializeProtobuf<mail.HasNewMailResponse>(msg.Value);
            App.game.localUserData.curMailNum = response.number;
            // The count is also added to the menu entry named "mail".
            App.game.localUserData.menuMgr.AddMenuList("mail", response.number);
            Debuger.Log("HasNewMailResponse " + response.number);
        }
    }
}
