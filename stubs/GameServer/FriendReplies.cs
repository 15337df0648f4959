// Stand-in for the game server's contact package: a role's friends and friend requests, kept in memory per role.
// There are no other live players, so the roles one meets here are a few the stand-in holds (Others): a new role
// has two of them as friends; asking to add one is answered with the request sent, and, in reply, two others
// ask the role to be their friends (pushed as the server pushes a request); one taken invites the role to its
// dungeon (InviteReplies).
using System;
using System.Collections.Generic;
using System.Linq;
using Seed;

static class FriendReplies
{
	public class Other
	{
		public long id;
		public string name;
		public int career, level, combat, offLineTime;
	}

	public static readonly Other[] Others =
	{
		new Other { id = 20001, name = "Ayla", career = 1, level = 12, combat = 1520 },
		new Other { id = 20002, name = "Bram", career = 2, level = 8, combat = 930, offLineTime = 7200 },
		new Other { id = 20003, name = "Cato", career = 3, level = 10, combat = 1210 },
		new Other { id = 20004, name = "Dara", career = 1, level = 9, combat = 1005 },
		new Other { id = 20005, name = "Edda", career = 2, level = 11, combat = 1330 },
		new Other { id = 5001, name = "Rowan", career = 1, level = 1 },
		new Other { id = 5002, name = "Iris", career = 1, level = 1 },
	};

	// role id -> other's id -> relation
	static readonly Dictionary<long, Dictionary<long, contact.RelationLevel>> relations = new Dictionary<long, Dictionary<long, contact.RelationLevel>>();

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Contact, Messages.ContactFindRoleFriendsByLevel), FindFriends },
		{ SysUtil.MsgIdSplice(Packages.Contact, Messages.ContactSearchFriend), Search },
		{ SysUtil.MsgIdSplice(Packages.Contact, Messages.ContactAddFriend), Add },
		{ SysUtil.MsgIdSplice(Packages.Contact, Messages.ContactRefuse), Refuse },
		{ SysUtil.MsgIdSplice(Packages.Contact, Messages.ContactDelFriend), Delete },
	};

	public static Dictionary<long, contact.RelationLevel> Of(Role role)
	{
		lock (relations)
		{
			Dictionary<long, contact.RelationLevel> of;
			if (!relations.TryGetValue(role.Id, out of))
				relations[role.Id] = of = new Dictionary<long, contact.RelationLevel> { { 20001, contact.RelationLevel.PASS }, { 20002, contact.RelationLevel.PASS } };
			return of;
		}
	}

	static contact.FriendsInfo Info(Other other, contact.RelationLevel relation)
	{
		return new contact.FriendsInfo { friend_id = other.id, friend_nick_name = other.name, career = other.career, level = other.level, combat = other.combat, off_line_time = other.offLineTime, relation_level = relation };
	}

	// Every relation the role has (friends, requests either way), a page of them when a page size is given.
	static void FindFriends(GameSession session, byte[] body)
	{
		contact.FindRoleFriendsByLevel request = SysUtil.DeserializeProtobuf<contact.FindRoleFriendsByLevel>(body);
		IEnumerable<contact.FriendsInfo> all = Of(session.role).Select(pair => Info(Others.First(o => o.id == pair.Key), pair.Value));
		if (request.page_size > 0)
			all = all.Skip(request.page_start * request.page_size).Take(request.page_size);
		contact.FindRoleFriendsByLevelResponse reply = new contact.FindRoleFriendsByLevelResponse();
		reply.list.AddRange(all);
		session.Send(Packages.Contact, Messages.ContactFindRoleFriendsByLevelResponse, reply);
	}

	// The roles whose name holds the text, with their relation to the role; none for an unknown name.
	static void Search(GameSession session, byte[] body)
	{
		string text = SysUtil.DeserializeProtobuf<contact.SearchFriend>(body).str;
		contact.SearchFriendResponse reply = new contact.SearchFriendResponse();
		foreach (Other other in Others.Where(o => o.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
		{
			contact.RelationLevel relation;
			reply.infos.Add(Info(other, Of(session.role).TryGetValue(other.id, out relation) ? relation : contact.RelationLevel.NO_RELATION));
		}
		session.Send(Packages.Contact, Messages.ContactSearchFriendResponse, reply);
	}

	// Asking a role that asked first makes the two friends (and the new friend invites the role to its dungeon);
	// asking another sends the request, and Dara and Edda ask the role in turn.
	static void Add(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<contact.AddFriend>(body).friend_id;
		Dictionary<long, contact.RelationLevel> of = Of(session.role);
		Other other = Others.FirstOrDefault(o => o.id == id);
		contact.RelationLevel relation;
		bool related = of.TryGetValue(id, out relation);
		if (id == session.role.Id)
			session.Refuse(lib.LogicError.Contact_AddFriend_Dont_Add_Self);
		else if (other == null)
			session.Refuse(lib.LogicError.Contact_AddFriend_Target_Role_Not_Exist);
		else if (related && relation == contact.RelationLevel.PASS)
			session.Refuse(lib.LogicError.Contact_AddFriend_Already_Friend);
		else if (related && relation == contact.RelationLevel.APPLY)
			session.Refuse(lib.LogicError.Contact_AddFriend_Already_Friend_Apply);
		else
		{
			of[id] = related ? contact.RelationLevel.PASS : contact.RelationLevel.APPLY;
			session.Send(Packages.Contact, Messages.ContactAddFriendResponse, new contact.AddFriendResponse { friendInfo = Info(other, of[id]) });
			if (related)
			{
				InviteReplies.Invite(session, other);
				return;
			}
			foreach (Other asking in Others.Where(o => o.id == 20004 || o.id == 20005))
				if (!of.ContainsKey(asking.id))
				{
					of[asking.id] = contact.RelationLevel.WAIT;
					session.Send(Packages.Contact, Messages.ContactAddFriendResponse, new contact.AddFriendResponse { friendInfo = Info(asking, contact.RelationLevel.WAIT) });
				}
		}
	}

	static void Refuse(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<contact.Refuse>(body).target_id;
		Dictionary<long, contact.RelationLevel> of = Of(session.role);
		contact.RelationLevel relation;
		if (!of.TryGetValue(id, out relation))
			session.Refuse(lib.LogicError.Contact_Refuse_Not_Friend);
		else if (relation != contact.RelationLevel.WAIT)
			session.Refuse(lib.LogicError.Contact_Refuse_Not_Waiting);
		else
		{
			of.Remove(id);
			session.Send(Packages.Contact, Messages.ContactRefuseResponse, new contact.RefuseResponse { state = true });
		}
	}

	static void Delete(GameSession session, byte[] body)
	{
		long id = SysUtil.DeserializeProtobuf<contact.DelFriend>(body).friend_id;
		Dictionary<long, contact.RelationLevel> of = Of(session.role);
		contact.RelationLevel relation;
		if (!of.TryGetValue(id, out relation) || relation != contact.RelationLevel.PASS)
			session.Refuse(lib.LogicError.Contact_DelFriend_Not_Exist);
		else
		{
			of.Remove(id);
			session.Send(Packages.Contact, Messages.ContactDelFriendResponse, new contact.DelFriendResponse { friend_id = id });
		}
	}
}
