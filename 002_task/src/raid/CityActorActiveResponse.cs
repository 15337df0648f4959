/*
 * Defines a protobuf-net message whose single repeated field holds nested ActorPosition entries,
 * each with a required role id and a required position. Each entry is written as its own
 * length-prefixed sub-message under field 1. On read, entries are appended in wire order to the
 * getter-only list, which is never null.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace raid
{
    [Serializable, ProtoContract(Name=@"CityActorActiveResponse")]
    public class CityActorActiveResponse : IExtensible
    {
        private readonly List<ActorPosition> _list = new List<ActorPosition>();
        private IExtension extensionObject;

        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<ActorPosition> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Nested in the response class but registered under the contract name ActorPosition. Its
        /// field numbers are independent of the outer message's numbers.
        /// </summary>
        [Serializable, ProtoContract(Name=@"ActorPosition")]
        public class ActorPosition : IExtensible
        {
            private long _role_id;
            private lib.Position _position;
            /// <summary>
            /// Each entry has its own extension storage, so unknown fields on a list item stay with
            /// that item.
            /// </summary>
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
            public long role_id
            {
                get { return _role_id; }
                set { _role_id = value; }
            }
            [ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
            public lib.Position position
            {
                get { return _position; }
                set { _position = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
