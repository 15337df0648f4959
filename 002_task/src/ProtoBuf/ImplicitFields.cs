/*
 * Choices for implicit member selection: none, all public members, or all fields.
 */
namespace ProtoBuf
{
	public enum ImplicitFields
	{
		None,
		AllPublic,
		AllFields
	}
}
