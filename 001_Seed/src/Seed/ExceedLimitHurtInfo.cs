/*
 * Holds one role's id, name and a hurt value as public fields.
 */
namespace Seed
{
    public class ExceedLimitHurtInfo
    {
        public long role_id;
        public long hurt;
        public string role_name = string.Empty;

        public ExceedLimitHurtInfo()
        {

        }
    }
}
