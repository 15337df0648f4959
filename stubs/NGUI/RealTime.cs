// Stand-in for the NGUI widget library: RealTime, the frame time that does not follow Time.timeScale.
using UnityEngine;

public static class RealTime
{
	public static float deltaTime { get { return Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : 0f; } }
}
