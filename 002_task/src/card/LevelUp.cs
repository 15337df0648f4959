/*
 * Request naming a target by to_id and carrying a list of long values, both encoded as plain
 * varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"LevelUp")]
  public class LevelUp : IExtensible
  {
    /// <summary>
    /// At 0 the field is not written at all, so a receiver cannot tell 0 from absent. A value of 5
    /// encodes as 08 05.
    /// </summary>
    private long _to_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"to_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long to_id
    {
      get { return _to_id; }
      set { _to_id = value; }
    }
    /// <summary>
    /// Unpacked repeated tag 2: values 7 and 9 go out as 10 07 10 09.
    /// </summary>
    private readonly List<long> _list = new List<long>();
    [ProtoMember(2, Name=@"list", DataFormat = DataFormat.TwosComplement)]
    public List<long> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
