// Stand-in for the game server's mail package: each role's mailbox in memory. A new role has two mails, a
// welcome and a gift carrying two of item 4003; reading opens a mail, taking its attachment puts the items in the
// bag (pkg.SyncItemChange) once, and opened mails can be deleted; a mail the server sends (Send) comes with the
// new-mail push. The client reads nothing in the answers to reading, taking and deleting (the package has no
// message for them), so they carry the request back.
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class MailReplies
{
	static readonly Dictionary<long, List<mail.MailInfo>> boxes = new Dictionary<long, List<mail.MailInfo>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailFindMail), FindMail },
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailFindCloseMail), (s, b) => s.Send(Packages.Mail, Messages.MailFindCloseMailResponse, new mail.FindCloseMailResponse { number = Box(s).Count(m => m.state == mail.State.CLOSE) }) },
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailReadMail), ReadMail },
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailReceiveAttachment), ReceiveAttachment },
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailDelMail), DelMail },
		{ SysUtil.MsgIdSplice(Packages.Mail, Messages.MailDelOpenMail), DelOpenMail },
	};

	// time: seconds since it was sent; remain_time: seconds it is kept.
	static List<mail.MailInfo> Box(GameSession session)
	{
		lock (boxes)
		{
			List<mail.MailInfo> box;
			if (!boxes.TryGetValue(session.role.Id, out box))
			{
				mail.MailInfo gift = new mail.MailInfo { id = 2, title = "A gift", content = "Two stones for the road.", state = mail.State.CLOSE, time = 600, remain_time = 6 * 86400 };
				gift.items.Add(new lib.Item { type = lib.ItemType.Goods, item_id = 4003, num = 2 });
				boxes[session.role.Id] = box = new List<mail.MailInfo>
				{
					new mail.MailInfo { id = 1, title = "Welcome", content = "Welcome to the city.", state = mail.State.CLOSE, time = 86400, remain_time = 29 * 86400 },
					gift,
				};
			}
			return box;
		}
	}

	// A mail the server sends, kept after the others, and the push of the mails not yet opened (HasNewMailResponse).
	public static void Send(GameSession session, mail.MailInfo sent)
	{
		List<mail.MailInfo> box = Box(session);
		sent.id = box.Count == 0 ? 1 : box.Max(m => m.id) + 1;
		box.Add(sent);
		session.Send(Packages.Mail, Messages.MailHasNewMailResponse, new mail.HasNewMailResponse { number = box.Count(m => m.state == mail.State.CLOSE) });
	}

	static void FindMail(GameSession session, byte[] body)
	{
		mail.FindMailResponse reply = new mail.FindMailResponse();
		reply.mails.AddRange(Box(session));
		session.Send(Packages.Mail, Messages.MailFindMailResponse, reply);
	}

	static void ReadMail(GameSession session, byte[] body)
	{
		mail.MailInfo read = Box(session).FirstOrDefault(m => m.id == SysUtil.DeserializeProtobuf<mail.ReadMail>(body).id);
		if (read == null)
		{
			session.Refuse(lib.LogicError.Mail_ReadMail_Not_Find);
			return;
		}
		if (read.state == mail.State.CLOSE)
			read.state = mail.State.OPEN;
		session.Send(Packages.Mail, Messages.MailReadMailResponse, new mail.ReadMail { id = read.id });
	}

	// The items go to the bag, the gold and diamonds to the role; a mail whose attachment is taken has none left.
	static void ReceiveAttachment(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<mail.ReceiveAttachment>(body).id;
		mail.MailInfo taken = Box(session).FirstOrDefault(m => m.id == id);
		if (taken == null)
			session.Refuse(lib.LogicError.Mail_ReceiveAttachment_Not_Find_Mail);
		else if (taken.items.Count == 0)
			session.Refuse(lib.LogicError.Mail_ReceiveAttachment_No_Attachment);
		else
		{
			foreach (lib.Item item in taken.items)
				if (item.type == lib.ItemType.Gold)
					session.role.AddCoin(session, item.num);
				else if (item.type == lib.ItemType.BlueDiamond)
					session.role.AddDiamonds(session, item.num);
				else
					session.role.AddItem(session, item.item_id, item.num);
			taken.items.Clear();
			taken.state = mail.State.RECEIVED;
			session.Send(Packages.Mail, Messages.MailReceiveAttachmentResponse, new mail.ReceiveAttachment { id = id });
		}
	}

	static void DelMail(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<mail.DelMail>(body).id;
		mail.MailInfo deleted = Box(session).FirstOrDefault(m => m.id == id);
		if (deleted == null)
			session.Refuse(lib.LogicError.Mail_DelMail_Not_Find);
		else if (deleted.items.Count > 0)
			session.Refuse(lib.LogicError.Mail_DelMail_Has_Attachment);
		else
		{
			Box(session).Remove(deleted);
			session.Send(Packages.Mail, Messages.MailDelMailResponse, new mail.DelMail { id = id });
		}
	}

	// The opened mails without an attachment left, as the client's MailMgr.DelOpenMails drops them.
	static void DelOpenMail(GameSession session, byte[] body)
	{
		Box(session).RemoveAll(m => m.state != mail.State.CLOSE && m.items.Count == 0);
		session.Send(Packages.Mail, Messages.MailDelOpenMailResponse, new mail.DelOpenMail());
	}
}
