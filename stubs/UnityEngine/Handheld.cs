// Stand-in for the Unity engine (UnityEngine): Handheld, phone features. A movie is over at once.
namespace UnityEngine
{
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("PlayFullScreenMovie " + path);
			return true;
		}
	}
}
