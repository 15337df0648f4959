/*
 * Defines a protobuf-net message holding two repeated lists of long ids. Each list is created once
 * and exposed without a setter, so deserialization appends into it and it is never null. An empty
 * list adds nothing to the output.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace raid
{
    [Serializable, ProtoContract(Name=@"CityActorActive")]
    public class CityActorActive : IExtensible
    {
        private readonly List<long> _white_list = new List<long>();
        private readonly List<long> _black_list = new List<long>();
        private IExtension extensionObject;

        /// <summary>
        /// IsPacked is not set, so each id is written with its own field tag.
        /// </summary>
        [ProtoMember(1, Name=@"white_list", DataFormat = DataFormat.TwosComplement)]
        public List<long> white_list
        {
            get { return _white_list; }
        }

        [ProtoMember(2, Name=@"black_list", DataFormat = DataFormat.TwosComplement)]
        public List<long> black_list
        {
            get { return _black_list; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
