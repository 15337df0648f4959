/*
 * Declares two small protobuf-net messages: a ping carrying one optional flag, and an error
 * message carrying one required integer id. Both map their single property to field 1 and keep
 * unknown fields in an extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace shared
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ping")]
  public class Ping : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional bool that defaults to false. A false flag is omitted, so such a ping serializes to
    /// zero bytes, while true is sent as 0x08 0x01.
    /// </summary>
    private bool _is_response = default(bool);
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"is_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_response
    {
      get => _is_response;
      set => _is_response = value;
    }
  }


  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LogicError")]
  public class LogicError : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so an id of 0 still goes out as 0x08 0x00, and a negative id takes ten varint
    /// bytes.
    /// </summary>
    private int _id;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get => _id;
      set => _id = value;
    }
  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
