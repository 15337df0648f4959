/*
 * Defines protobuf-net message contracts for potion actions: AutoDiamond and AutoDiamondResponse
 * each carry one bool at tag 1, while ResetCooldown and ResetCooldownResponse carry no fields.
 * Every class keeps an extension slot, so fields read from the wire under tags no property maps
 * are kept and written back on reserialization.
 */
using System;
using ProtoBuf;
namespace potion
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="AutoDiamond")]
	public class AutoDiamond : IExtensible
	{
		private bool _check;
		/// <summary>
		/// IsRequired = true makes the serializer write check even when it is false, so the
		/// receiver gets an explicit false rather than a missing tag.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="check", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool check
		{
			get { return this._check;}
			set { this._check = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Extensible.GetExtensionObject allocates storage only when createIfMissing is true;
		/// otherwise it hands back the field as it stands, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, ProtoBuf.ProtoContract(Name="AutoDiamondResponse")]
	public class AutoDiamondResponse : IExtensible
	{
		private bool _check;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="check", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool check
		{
			get { return this._check;}
			set { this._check = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no members besides the extension slot, so it serializes to zero bytes unless unknown
	/// fields were kept from an earlier read.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="ResetCooldown")]
	public class ResetCooldown : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="ResetCooldownResponse")]
	public class ResetCooldownResponse : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
