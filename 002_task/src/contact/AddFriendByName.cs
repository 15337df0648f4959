/*
 * Protobuf-net request that identifies a role by a required name string, tag 1, instead of by id.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"AddFriendByName")]
	public class AddFriendByName : IExtensible
	{

		/// <summary>
		/// Has no initializer, so it is null until assigned; an empty name is still written,
		/// because the field is required.
		/// </summary>
		private string _friend_name;
		[ProtoMember(1, IsRequired = true, Name=@"friend_name", DataFormat = DataFormat.Default)]
		public string friend_name
		{
			get { return _friend_name; }
			set { _friend_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
