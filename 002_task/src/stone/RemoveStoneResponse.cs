/*
 * Holds one required state flag; being required, a false state is still written rather than left
 * out.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace stone
{
	[ProtoContract(Name = @"RemoveStoneResponse")]
	[Serializable]
	public class RemoveStoneResponse : IExtensible
	{
		public RemoveStoneResponse() {}
		
		private bool _state;
		[ProtoMember(1, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool state
		{
			get { return _state; }
			set { _state = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
