/*
 * Defines a protobuf-net message carrying a required group number and a repeated list of nested
 * Info records. Each Info entry is written as a length-prefixed sub-message under field 2. On
 * read, entries are appended in order to the getter-only list, so the list is never null and an
 * empty list writes nothing. Every Info field except hp is required.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"RefreshActorGroup")]
    public class RefreshActorGroup : IExtensible
    {
        private int _group_id;
        private readonly List<Info> _list = new List<Info>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
        public int group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
        [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
        public List<Info> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Registered under the contract name Info. Its field numbers 1 to 5 belong to this nested
        /// message only and do not clash with the outer fields.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Info")]
        public class Info : IExtensible
        {
            private long _id;
            private int _npc_id;
            private int _position_id;
            private int _group;
            /// <summary>
            /// hp is the only optional member of Info: a 0 is left off the wire and reads back as
            /// 0, so it cannot be told apart from an absent value.
            /// </summary>
            private int _hp = default(int);
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public long id
            {
                get { return _id; }
                set { _id = value; }
            }
            [ProtoMember(2, IsRequired = true, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
            public int npc_id
            {
                get { return _npc_id; }
                set { _npc_id = value; }
            }
            [ProtoMember(3, IsRequired = true, Name=@"position_id", DataFormat = DataFormat.TwosComplement)]
            public int position_id
            {
                get { return _position_id; }
                set { _position_id = value; }
            }
            /// <summary>
            /// This per-entry group value is stored separately from the outer group_id, and nothing
            /// in the class checks that the two match.
            /// </summary>
            [ProtoMember(4, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
            public int group
            {
                get { return _group; }
                set { _group = value; }
            }
            [ProtoMember(5, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int hp
            {
                get { return _hp; }
                set { _hp = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
