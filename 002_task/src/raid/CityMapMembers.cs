/*
 * Defines a protobuf-net message with one optional int that defaults to 0. A size of 0 produces an
 * empty payload, and an absent field reads back as 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"CityMapMembers")]
    public class CityMapMembers : IExtensible
    {
        private int _size = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"size", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
