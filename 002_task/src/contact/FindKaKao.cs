/*
 * Protobuf-net request holding a repeated list of string ids under tag 1; an empty list writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"FindKaKao")]
	public class FindKaKao : IExtensible
	{

		/// <summary>
		/// Read-only and created up front, so the list is never null, and decoding adds entries to
		/// this instance's list.
		/// </summary>
		private readonly List<string> _kakao_ids = new List<string>();
		[ProtoMember(1, Name=@"kakao_ids", DataFormat = DataFormat.Default)]
		public List<string> kakao_ids
		{
			get { return _kakao_ids; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
