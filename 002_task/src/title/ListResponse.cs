/*
 * Protobuf-net message listing title entries, a packed list of expired title ids, and the id of
 * the current title. The nested TitleInfo type pairs a title id with an optional expiry value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"ListResponse")]
    public partial class ListResponse : IExtensible
    {
        
        /// <summary>
        /// Each TitleInfo is written as its own length-delimited field 1 entry. The list has no
        /// setter and is never null, and a read adds into it.
        /// </summary>
        private readonly List<title.ListResponse.TitleInfo> _list = new List<title.ListResponse.TitleInfo>();
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<title.ListResponse.TitleInfo> list
        {
          get { return _list; }
        }
    
        private readonly List<int> _expired_title_list = new List<int>();
        /// <summary>
        /// Packed, so every expired id shares one block. For example, [4, 9] encodes as 12 02 04
        /// 09. An empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Options = MemberSerializationOptions.Packed, Name=@"expired_title_list", DataFormat = DataFormat.TwosComplement)]
        public List<int> expired_title_list
        {
          get { return _expired_title_list; }
        }
      
        private int _now_title_id;
        /// <summary>
        /// Required field 3, written even when it holds 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"now_title_id", DataFormat = DataFormat.TwosComplement)]
        public int now_title_id
        {
            get { return _now_title_id; }
            set { _now_title_id = value; }
        }
    
        [Serializable, ProtoContract(Name=@"TitleInfo")]
        public partial class TitleInfo : IExtensible
        {
            
            /// <summary>
            /// Required field 1 inside each TitleInfo entry.
            /// </summary>
            private int _title_id;
            [ProtoMember(1, IsRequired = true, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
            public int title_id
            {
                get { return _title_id; }
                set { _title_id = value; }
            }
            private int _expired_second = default(int);
            /// <summary>
            /// Optional with a default of 0. A value of 0 is omitted, and an absent field reads
            /// back as 0, so the two cases cannot be told apart.
            /// </summary>
            [DefaultValue(default(int))]
            [ProtoMember(2, IsRequired = false, Name=@"expired_second", DataFormat = DataFormat.TwosComplement)]
            public int expired_second
            {
                get { return _expired_second; }
                set { _expired_second = value; }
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
