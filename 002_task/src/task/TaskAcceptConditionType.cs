/*
 * Lists task accept condition kinds for protobuf messages as values 1 to 4, and since no member is
 * 0, an unassigned field of this type holds a value that names none of them.
 */
namespace task
{
  [ProtoBuf.ProtoContract(Name = @"TaskAcceptConditionType")]
  public enum TaskAcceptConditionType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"TASK_NEED_ROLE_LEVEL", Value = 1)]
    TASK_NEED_ROLE_LEVEL = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"TASK_NEED_ROLE_CAREER", Value = 2)]
    TASK_NEED_ROLE_CAREER = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"TASK_NEED_PASS_MAP", Value = 3)]
    TASK_NEED_PASS_MAP = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"TASK_NEED_STAMINA", Value = 4)]
    TASK_NEED_STAMINA = 4
  }
}
