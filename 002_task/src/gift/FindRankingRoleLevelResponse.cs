/*
 * A protobuf-net reply with a repeated list of RankingInfo entries, an optional ActivityType and
 * an optional RoleInfo named self.
 */
using gift;
using ranking;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace gift
{
    [Serializable, ProtoContract(Name = @"FindRankingRoleLevelResponse")]
    public class FindRankingRoleLevelResponse : IExtensible
    {
        private ActivityType _type;
        private RoleInfo _self;
        private IExtension extensionObject;

        public FindRankingRoleLevelResponse()
        {
        }

        /// <summary>
        /// Getter-only auto-property initialized once; the serializer adds each decoded tag-1 entry
        /// to this list, and an empty list writes no bytes.
        /// </summary>
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<RankingInfo> infos { get; } = new List<RankingInfo>();

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(ActivityType.Default)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// A null self is not written because it matches DefaultValue(null), and a reply without
        /// tag 3 leaves self null, so readers have to check it before use.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"self", DataFormat = DataFormat.Default), DefaultValue(null)]
        public RoleInfo self
        {
            get
            {
                return this._self;
            }
            set
            {
                this._self = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
