/*
 * Plain field-only record of a guild's identity, level, membership and notice.
 */
namespace Seed
{
		public class GuildInfo
		{
				public long group_id;
				public string name;
				public int level;
				public int member_number;
				public int member_max;
				public string notice;
				public bool already;
		}
}
