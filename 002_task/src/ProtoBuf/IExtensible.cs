/*
 * Lets an object hand out its extension store, creating it when asked if absent.
 */
namespace ProtoBuf
{
	public interface IExtensible
	{
		IExtension GetExtensionObject(bool createIfMissing);
	}
}
