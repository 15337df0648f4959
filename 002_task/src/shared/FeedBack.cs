/*
 * Defines a protobuf-net message that carries a category from the nested enum and a text body.
 * Both fields are marked required, so each one is written on serialization even when it holds its
 * default value. Unknown tags are kept in a lazily created extension store, so they can be written
 * back out unchanged.
 */
using ProtoBuf;
using System;
namespace shared
{
    [Serializable, ProtoContract(Name = @"Feedback")]
    public class Feedback : IExtensible
    {
        /// <summary>
        /// ProtoEnum fixes the wire numbers at 1 to 4, whatever order the members are in. An unset
        /// type field holds 0, which names no member here.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"FeedbackType")]
        public enum FeedbackType
        {

            [global::ProtoBuf.ProtoEnum(Name=@"Payment", Value=1)]
            Payment = 1,

            [global::ProtoBuf.ProtoEnum(Name=@"Account", Value=2)]
            Account = 2,

            [global::ProtoBuf.ProtoEnum(Name=@"Bug", Value=3)]
            Bug = 3,

            [global::ProtoBuf.ProtoEnum(Name=@"Game", Value=4)]
            Game = 4
        }

        private Feedback.FeedbackType _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public Feedback.FeedbackType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _content;
        [ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the unknown-field store only when createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
