/*
 * Maps four job names to wire values 1 to 4; no member has value 0.
 */
using ProtoBuf;
namespace profile
{
  [ProtoContract(Name=@"JobType")]
  public enum JobType
  {
    [ProtoEnum(Name=@"AIRELE", Value=1)]
    AIRELE = 1,
    [ProtoEnum(Name=@"BLADE", Value=2)]
    BLADE = 2,
    [ProtoEnum(Name=@"GRAND", Value=3)]
    GRAND = 3,
    [ProtoEnum(Name=@"COW", Value=4)]
    COW = 4
  }
}
