// Stand-in for the Unity engine (UnityEngine): Texture2D, an image (no pixels here).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		// Lays the textures side by side in a row: one rectangle (in 0..1 units) for each.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			Rect[] rects = new Rect[textures.Length];
			for (int i = 0; i < rects.Length; i++)
				rects[i] = new Rect((float)i / rects.Length, 0f, 1f / rects.Length, 1f);
			return rects;
		}
	}
}
