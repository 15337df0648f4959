using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The team panel of the battle scenes: the other members with head, name, level and health;
	/// a dead member is greyed. Slot i is Camera/Panel/member + i. The health bars follow the
	/// members' actors every frame.
	/// </summary>
	class TeamMembersFrame : GUIFrame
	{
		private class Member
		{
			public long id;
			public int career;
			public string name;
			public int level;
			public float hp;
			public bool dead;
		}
		
		public static TeamMembersFrame Instance = null;
		
		// Members in the panel; the revive screen is only offered when there are any.
		public static int memberCount = 0;
		
		private const int maxMember = 3;
		private List<Member> members = new List<Member>();
		
		public override void RegisterEvents()
		{
			Instance = this;
			memberCount = 0;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			memberCount = 0;
		}
		
		public override void Update()
		{
			base.Update();
			for (int i = 0; i < members.Count; i++)
			{
				PlayerObject player = ObjectContainer.GetPlayerObject(members[i].id);
				if (player != null && player.actorData.HPMAX > 0)
				{
					members[i].hp = player.actorData.HP * 1f / player.actorData.HPMAX;
					GetSlot(i).FindChild("hp").GetComponent<UISprite>().fillAmount = members[i].hp;
				}
			}
		}
		
		private Transform GetSlot(int index)
		{
			return Root.transform.FindChild("Camera/Panel/member" + index);
		}
		
		private void ShowMembers()
		{
			memberCount = members.Count;
			for (int i = 0; i < maxMember; i++)
			{
				Transform slot = GetSlot(i);
				slot.gameObject.SetActive(i < members.Count);
				if (i >= members.Count)
				{
					continue;
				}
				Member member = members[i];
				slot.FindChild("head").GetComponent<UISprite>().spriteName = member.dead ? CommonTools.GetHeadGrayIcon(member.career) : CommonTools.GetHeadIcon(member.career);
				slot.FindChild("name").GetComponent<UILabel>().text = member.name;
				slot.FindChild("level").GetComponent<UILabel>().text = member.level.ToString();
				slot.FindChild("hp").GetComponent<UISprite>().fillAmount = member.dead ? 0 : member.hp;
			}
		}
		
		private int IndexOf(long id)
		{
			for (int i = 0; i < members.Count; i++)
			{
				if (members[i].id == id)
				{
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// hp is the health ratio; a member already in the panel is updated.
		/// </summary>
		public void AddMember(long id, int career, string name, int level, float hp)
		{
			int index = IndexOf(id);
			Member member = index >= 0 ? members[index] : new Member();
			member.id = id;
			member.career = career;
			member.name = name;
			member.level = level;
			member.hp = hp;
			if (index < 0)
			{
				members.Add(member);
			}
			ShowMembers();
		}
		
		public void RemoveMember(long id)
		{
			int index = IndexOf(id);
			if (index >= 0)
			{
				members.RemoveAt(index);
				ShowMembers();
			}
		}
		
		public void SetMemberDead(long id, bool dead)
		{
			int index = IndexOf(id);
			if (index >= 0)
			{
				members[index].dead = dead;
				ShowMembers();
			}
		}
	}
}
