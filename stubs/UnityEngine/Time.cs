// Stand-in for the Unity engine (UnityEngine): Time, the game clock. PlayerLoop.Step moves it.
namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get { return PlayerLoop.frameCount; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
	}
}
