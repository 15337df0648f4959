/*
 * Protobuf-net message that carries one optional enum choosing among NOTHING, DIAMOND and ITEM.
 * The message serializes to nothing when the choice is NOTHING.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"FreshTaskDaily")]
    public partial class FreshTaskDaily : IExtensible
    {
        
        /// <summary>
        /// The initializer sets NOTHING (value 1). Without it, the field would hold
        /// default(FreshType), which is 0 and not a named member.
        /// </summary>
        private task.FreshTaskDaily.FreshType _type = task.FreshTaskDaily.FreshType.NOTHING;
        /// <summary>
        /// NOTHING is the declared default, so it is omitted when writing, and a reader that sees
        /// no field 1 gets NOTHING. DIAMOND is sent as 08 02.
        /// </summary>
        [DefaultValue(task.FreshTaskDaily.FreshType.NOTHING)]
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public task.FreshTaskDaily.FreshType type
        {
            get { return _type; }
            set { _type = value; }
        }
    
        /// <summary>
        /// Each ProtoEnum Value equals the C# value, so the number on the wire is the member's
        /// integer value.
        /// </summary>
        [ProtoContract(Name=@"FreshType")]
        public enum FreshType
        {
            
            [ProtoEnum(Name=@"NOTHING", Value=1)]
            NOTHING = 1,
            
            [ProtoEnum(Name=@"DIAMOND", Value=2)]
            DIAMOND = 2,
            
            [ProtoEnum(Name=@"ITEM", Value=3)]
            ITEM = 3
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
