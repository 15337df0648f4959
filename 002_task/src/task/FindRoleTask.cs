/*
 * An empty protobuf message; its encoded body holds nothing beyond unknown fields kept from an
 * earlier read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace task
{
	[ProtoContract(Name = @"FindRoleTask")]
	[Serializable]
	public class FindRoleTask : IExtensible
	{
		public FindRoleTask() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
