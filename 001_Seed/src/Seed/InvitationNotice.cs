/*
 * Plain field-only record of one invitation: sender, room, map and type.
 */
namespace Seed
{
		public class InvitationNotice
		{
				public long role_id;
				public int roomID;
				public int career;
				public int level;
				public string nickname;
				public int map_id;
				public int VIP;
				public int battle;
				public int type;
		}
}
