/*
 * Protobuf message with a repeated nested CostInfo list at tag 1, followed by want_id, pkg and
 * pet_id at tags 2 to 4. The list is built once and only added to while decoding, and the scalars
 * are skipped when they are zero or false.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SynthetizeEquip")]
  public class SynthetizeEquip : IExtensible
  {
    /// <summary>
    /// Each CostInfo is a separate length-delimited entry under tag 1, so two entries each start
    /// with the lead byte 0x0A; an empty list emits nothing and reads back empty, not null.
    /// </summary>
    private readonly List<CostInfo> _costs = new List<CostInfo>();
    [ProtoMember(1, Name=@"costs", DataFormat = DataFormat.Default)]
    public List<CostInfo> costs
    {
      get { return _costs; }
    }
    private int _want_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"want_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int want_id
    {
      get { return _want_id; }
      set { _want_id = value; }
    }
    private bool _pkg = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"pkg", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool pkg
    {
      get { return _pkg; }
      set { _pkg = value; }
    }
    private int _pet_id = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// Nested message for one costs entry, with its own tags 1 and 2, so item_id 9 with number 3
    /// encodes inside its block as 0x08 0x09 0x10 0x03.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CostInfo")]
    public class CostInfo : IExtensible
    {
      private int _item_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int item_id
      {
        get { return _item_id; }
        set { _item_id = value; }
      }
      private int _number = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int number
      {
        get { return _number; }
        set { _number = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
