/*
 * Field-only record of ids, type, level and power values with their temp and exp variants, a level
 * limit, quality, state and use flag.
 */
namespace Seed
{
    public class PartnerInfo
    {   

        public long severid;
        public int id;
        public int type;
        public int level;
        public int templevel;
        public int level_tempexp;
        public int level_exp;
        public int power;
        public int temppower;
        public int power_tempexp;
        public int power_exp;
        public int levellimit;
        public int quality;
        public int state;
        public bool is_use;

    }
}
