/*
 * Field-only record of a type, a count and two flags.
 */
namespace Seed
{
    public class TreatInfo
    {
        public int type;
        public int num;
        public bool bState;//true为心 false为气
        public bool bfirst;
    }
}
