/*
 * A protobuf-net request with required id and ten members and optional ticket_id, ticket_num,
 * guide and ticket members. The backing fields are declared together at the top and the contract
 * attributes sit on the properties, so the serializer reads and writes through the accessors.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace gift
{
    [Serializable, ProtoContract(Name = @"ReceiveNormalLucky")]
    public class ReceiveNormalLucky : IExtensible
    {
        private int _id;
        private bool _ten;
        private long _ticket_id;
        private int _ticket_num;
        private bool _guide;
        private bool _ticket;
        private IExtension extensionObject;

        public ReceiveNormalLucky()
        {
        }

        /// <summary>
        /// Tags 1 and 2 are required, so a request with id 7 and ten false still encodes as 08 07
        /// 10 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = @"ten", DataFormat = DataFormat.Default)]
        public bool ten
        {
            get
            {
                return this._ten;
            }
            set
            {
                this._ten = value;
            }
        }

        /// <summary>
        /// DefaultValue(0L) matches the field's long type; a ticket_id of 0 is not sent, and an id
        /// such as 300 takes two varint bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"ticket_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long ticket_id
        {
            get
            {
                return this._ticket_id;
            }
            set
            {
                this._ticket_id = value;
            }
        }

        /// <summary>
        /// ticket_num follows the same rule: 0 is omitted on write and an absent tag 4 reads as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"ticket_num", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int ticket_num
        {
            get
            {
                return this._ticket_num;
            }
            set
            {
                this._ticket_num = value;
            }
        }

        /// <summary>
        /// The two flags at tags 5 and 6 are written only when true; a request that omits them
        /// reads back with both false.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"guide", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool guide
        {
            get
            {
                return this._guide;
            }
            set
            {
                this._guide = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = @"ticket", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool ticket
        {
            get
            {
                return this._ticket;
            }
            set
            {
                this._ticket = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
