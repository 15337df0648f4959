/*
 * A protobuf-net reply with a required id, a repeated list of lib.Item entries, an optional ticket
 * flag and an optional free_time integer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace gift
{
    [Serializable, ProtoContract(Name = @"ReceiveNormalLuckyResponse")]
    public class ReceiveNormalLuckyResponse : IExtensible
    {
        private int _id;
        private bool _ticket;
        private int _free_time;
        private IExtension extensionObject;

        public ReceiveNormalLuckyResponse()
        {
        }

        /// <summary>
        /// id is always written, even when 0, so every reply carries tag 1.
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

        /// <summary>
        /// Getter-only auto-property initialized once; each decoded tag-2 item is appended, and an
        /// empty list adds no bytes.
        /// </summary>
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<lib.Item> items { get; } = new List<lib.Item>();

        [ProtoMember(3, IsRequired = false, Name = @"ticket", DataFormat = DataFormat.Default), DefaultValue(false)]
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

        /// <summary>
        /// free_time uses DefaultValue(0) and a zero backing field, so 0 is dropped on write and a
        /// missing tag 4 reads as 0; ticket at tag 3 follows the same rule with false.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"free_time", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int free_time
        {
            get
            {
                return this._free_time;
            }
            set
            {
                this._free_time = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
