/*
 * Adds whole-type hooks to IProtoSerializer: instance creation, guarded by CanCreateInstance, and
 * callbacks, queried per type through HasCallbacks.
 */
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(TypeModel.CallbackType callbackType);

		bool CanCreateInstance();

		object CreateInstance(ProtoReader source);

		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
	}
}
