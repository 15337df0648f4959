/*
 * Defines a protobuf-net message of a required actor plus a repeated list of nested SummonInfo
 * records. Entries are written as length-prefixed sub-messages under field 2. On read, they are
 * appended in wire order to the getter-only list, which is never null and may be empty. Within
 * SummonInfo, id, hp and group are required and npc_id is optional.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"Summon")]
    public class Summon : IExtensible
    {
        private lib.Actor _actor;
        private readonly List<SummonInfo> _list = new List<SummonInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"actor", DataFormat = DataFormat.Default)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
        public List<SummonInfo> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Registered under the contract name SummonInfo. Field numbering restarts at 1 inside it,
        /// independent of the outer Summon fields.
        /// </summary>
        [Serializable, ProtoContract(Name=@"SummonInfo")]
        public class SummonInfo : IExtensible
        {
            private long _id;
            /// <summary>
            /// npc_id is the only optional member: a 0 is left off the wire and an absent field
            /// reads back as 0, so the two cases look identical.
            /// </summary>
            private int _npc_id = default(int);
            private int _hp;
            private int _group;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public long id
            {
                get { return _id; }
                set { _id = value; }
            }
            [ProtoMember(2, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int npc_id
            {
                get { return _npc_id; }
                set { _npc_id = value; }
            }
            [ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
            public int hp
            {
                get { return _hp; }
                set { _hp = value; }
            }
            [ProtoMember(4, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
            public int group
            {
                get { return _group; }
                set { _group = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
