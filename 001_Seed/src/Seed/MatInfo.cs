/*
 * Field-only record with no behavior; callers fill and read it directly.
 */
namespace Seed
{
    public class MatInfo
    {
        public int index;
        public int MatId;
        public int strengthenExp;//强化经验
        public int qualityExp;//品质经验
        public int TotalCount;//道具总数量
        public int count;
    }
}
