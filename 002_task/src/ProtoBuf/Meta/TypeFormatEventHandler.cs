/*
 * Handler signature taking a sender object and TypeFormatEventArgs.
 */
namespace ProtoBuf.Meta
{
	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
