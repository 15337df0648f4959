/*
 * Declares two protobuf-net message contracts. EnterResource has no fields, and
 * EnterResourceResponse carries two optional int counters that are omitted from the wire when they
 * are 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace pve
{
	[Serializable, ProtoContract(Name = @"EnterResource")]
	public class EnterResource : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"EnterResourceResponse")]
	public class EnterResourceResponse : IExtensible
	{
		/// <summary>
		/// time and number both default to 0. When both are 0, the response encodes to zero bytes
		/// and reads back as 0 and 0.
		/// </summary>
		private int _time = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}

		private int _number = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"number", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int number
		{
			get
			{
				return this._number;
			}
			set
			{
				this._number = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
