// Stand-in for the Unity engine (UnityEngine): TextAsset, a text or binary file loaded as an asset.

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset() : this(new byte[0]) { }

		internal TextAsset(byte[] data) { this.data = data; }

		public byte[] bytes { get { return data; } }
	}
}
