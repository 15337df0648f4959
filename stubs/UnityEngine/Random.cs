// Stand-in for the Unity engine (UnityEngine): Random, the engine's random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// the maximum is excluded
		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}

		// both ends are included
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(rng.Next(0x1000001) / (double)0x1000000);
		}
	}
}
