/*
 * Holds one optional success flag for protobuf-net; false is its default, so only a true flag is
 * written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"ActivateRuneRespoonse")]
	[Serializable]
	public class ActivateRuneRespoonse : IExtensible
	{
		public ActivateRuneRespoonse() {}
		
		private bool _success;
		/// <summary>
		/// On read, a missing field leaves success at false, so an absent flag and an explicit
		/// false look the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool success
		{
			get { return _success; }
			set { _success = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
