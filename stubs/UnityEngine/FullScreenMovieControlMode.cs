// Stand-in for the Unity engine (UnityEngine): FullScreenMovieControlMode, what the player may do to a movie.
namespace UnityEngine
{
	public enum FullScreenMovieControlMode
	{
		CancelOnInput
	}
}
