/*
 * Describes an occupy target in protobuf-net form: a name, a time_leave int and two lists of the
 * nested HomePet type. HomePet is public and is also used by HomeOccupyAttackResponse, so any
 * change to its tags or types alters both messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeOccupyEnterResponse")]
  public class HomeOccupyEnterResponse : IExtensible
  {
    private string _target_name = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private int _time_leave = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"time_leave", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time_leave
    {
      get { return _time_leave; }
      set { _time_leave = value; }
    }
    /// <summary>
    /// Both lists are readonly and are filled through their getters on deserialize. An empty list
    /// writes nothing and reads back as an empty, non-null list.
    /// </summary>
    private readonly List<HomePet> _self_pets = new List<HomePet>();
    [ProtoMember(3, Name=@"self_pets", DataFormat = DataFormat.Default)]
    public List<HomePet> self_pets
    {
      get { return _self_pets; }
    }
    private readonly List<HomePet> _target_pets = new List<HomePet>();
    [ProtoMember(4, Name=@"target_pets", DataFormat = DataFormat.Default)]
    public List<HomePet> target_pets
    {
      get { return _target_pets; }
    }
    /// <summary>
    /// Each pet is a length-prefixed sub-message. Fields at their defaults are skipped, so a pet
    /// with every value at default is sent as a zero-length entry that still counts in the list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HomePet")]
    public class HomePet : IExtensible
    {
      private int _pet_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_id
      {
        get { return _pet_id; }
        set { _pet_id = value; }
      }
      /// <summary>
      /// Only tag 2 goes on the binary wire, not the name qulity. Renaming the C# property does not
      /// change the encoded bytes, but changing the tag does.
      /// </summary>
      private int _qulity = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"qulity", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int qulity
      {
        get { return _qulity; }
        set { _qulity = value; }
      }
      private int _combat = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int combat
      {
        get { return _combat; }
        set { _combat = value; }
      }
      /// <summary>
      /// Starts at HomePetStatus.WAIT, which is also the DefaultValue. A WAIT status is therefore
      /// not written, and an absent field reads back as WAIT. Other values are sent as a varint
      /// under tag 4.
      /// </summary>
      private HomePetStatus _status = HomePetStatus.WAIT;
      [ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(HomePetStatus.WAIT)]
      public HomePetStatus status
      {
        get { return _status; }
        set { _status = value; }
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
