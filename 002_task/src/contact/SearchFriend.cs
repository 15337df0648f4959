/*
 * Protobuf-net request with a single required search string under tag 1, sent length-prefixed even
 * when empty.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"SearchFriend")]
	public class SearchFriend : IExtensible
	{

		/// <summary>
		/// Null until assigned, because there is no initializer.
		/// </summary>
		private string _str;
		[ProtoMember(1, IsRequired = true, Name=@"str", DataFormat = DataFormat.Default)]
		public string str
		{
			get { return _str; }
			set { _str = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
