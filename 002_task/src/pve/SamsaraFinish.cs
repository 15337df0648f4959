/*
 * Message with one optional flag at tag 1. Because false is the default and is not sent, a false
 * value encodes as zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"SamsaraFinish")]
  public class SamsaraFinish : IExtensible
  {
    /// <summary>
    /// Reads back as false both when sent false and when absent.
    /// </summary>
    private bool _activity_finish = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"activity_finish", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool activity_finish
    {
      get { return _activity_finish; }
      set { _activity_finish = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
