/*
 * Protobuf-net message with seven required fields: two level and reward-flag pairs, two nested
 * TrumpInfo messages, and a diamond_times counter. Each TrumpInfo holds a required TrumpType, rank
 * and level. Because every field is required, each one is written on every send, zeros and false
 * included.
 */
using System;
using ProtoBuf;

namespace trump
{
    [Serializable, ProtoContract(Name=@"ShowResponse")]
    public partial class ShowResponse : IExtensible
    {
        
        private int _single_level;
        /// <summary>
        /// Field 1 holds a signed varint. A value of 10 encodes as 08 0A.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"single_level", DataFormat = DataFormat.TwosComplement)]
        public int single_level
        {
            get { return _single_level; }
            set { _single_level = value; }
        }
        private bool _single_reward;
        /// <summary>
        /// A boolean sent as a varint 0 or 1 under field 2. False is written as 10 00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"single_reward", DataFormat = DataFormat.Default)]
        public bool single_reward
        {
            get { return _single_reward; }
            set { _single_reward = value; }
        }
        private int _team_level;
        /// <summary>
        /// Field 3 holds a signed varint. A value of 4 encodes as 18 04.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"team_level", DataFormat = DataFormat.TwosComplement)]
        public int team_level
        {
            get { return _team_level; }
            set { _team_level = value; }
        }
        private bool _team_reward;
        /// <summary>
        /// Boolean field 4 is written as 20 00 or 20 01.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"team_reward", DataFormat = DataFormat.Default)]
        public bool team_reward
        {
            get { return _team_reward; }
            set { _team_reward = value; }
        }
        private trump.ShowResponse.TrumpInfo _trump_role;
        /// <summary>
        /// The TrumpInfo in field 5 is written length-prefixed with the tag byte 2A. Its bytes come
        /// from TrumpInfo's own contract.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"trump_role", DataFormat = DataFormat.Default)]
        public trump.ShowResponse.TrumpInfo trump_role
        {
            get { return _trump_role; }
            set { _trump_role = value; }
        }
        private trump.ShowResponse.TrumpInfo _trump_pet;
        /// <summary>
        /// The TrumpInfo in field 6 has the same type as field 5 and is written with the tag byte
        /// 32.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"trump_pet", DataFormat = DataFormat.Default)]
        public trump.ShowResponse.TrumpInfo trump_pet
        {
            get { return _trump_pet; }
            set { _trump_pet = value; }
        }
        private int _diamond_times;
        /// <summary>
        /// Field 7 holds a signed varint. A count of 3 encodes as 38 03.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"diamond_times", DataFormat = DataFormat.TwosComplement)]
        public int diamond_times
        {
            get { return _diamond_times; }
            set { _diamond_times = value; }
        }
    
        [Serializable, ProtoContract(Name=@"TrumpInfo")]
        public partial class TrumpInfo : IExtensible
        {
            
            /// <summary>
            /// A required enum, written as the varint of its mapped integer value.
            /// </summary>
            private trump.TrumpType _type;
            [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
            public trump.TrumpType type
            {
                get { return _type; }
                set { _type = value; }
            }
            private int _rank;
            /// <summary>
            /// A required signed varint. Inside the nested message, a rank of 2 encodes as 10 02.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
            private int _level;
            /// <summary>
            /// A required signed varint. A level of 20 encodes as 18 14.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
            public int level
            {
                get { return _level; }
                set { _level = value; }
            }
            private ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        }
        
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
