/*
 * Protobuf request with two ints, opera_start and opera_lengh, sent as fields 1 and 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"FindGroupAll")]
  public class FindGroupAll : IExtensible
  {
    /// <summary>
    /// Both fields default to 0 and zeros are not written. A request with start 0 and opera_lengh
    /// 20 therefore carries only field 2, and the reader still sees start 0 from the initializer.
    /// </summary>
    private int _opera_start = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"opera_start", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int opera_start
    {
      get { return _opera_start; }
      set { _opera_start = value; }
    }
    private int _opera_lengh = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"opera_lengh", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int opera_lengh
    {
      get { return _opera_lengh; }
      set { _opera_lengh = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
