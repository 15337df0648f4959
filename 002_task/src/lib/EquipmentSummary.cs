/*
 * Carries one int per equipment slot in a protobuf message, tagged 1 to 6 in the order head,
 * chest, ring, shoes, weapon, necklace. Every slot is optional with a default of 0. A zero slot is
 * left off the wire, and a reader that finds no tag for it keeps the 0 from the field initializer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lib
{
  [Serializable, ProtoContract(Name=@"EquipmentSummary")]
  public class EquipmentSummary : IExtensible
  {
    /// <summary>
    /// This initializer and the DefaultValue below must stay equal. The serializer skips a value
    /// equal to DefaultValue, and the reader falls back to the initializer, so a mismatch would
    /// change a slot's value in transit.
    /// </summary>
    private int _head = default(int);
    /// <summary>
    /// Fields are matched by tag number, not by property name. Changing any of tags 1 to 6 breaks
    /// agreement with existing senders.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int head
    {
      get { return _head; }
      set { _head = value; }
    }
    private int _chest = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"chest", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int chest
    {
      get { return _chest; }
      set { _chest = value; }
    }
    private int _ring = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"ring", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ring
    {
      get { return _ring; }
      set { _ring = value; }
    }
    private int _shoes = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"shoes", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int shoes
    {
      get { return _shoes; }
      set { _shoes = value; }
    }
    private int _weapon = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"weapon", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    private int _necklace = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"necklace", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int necklace
    {
      get { return _necklace; }
      set { _necklace = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
