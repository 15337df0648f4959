/*
 * Shadows UnityEngine.Debug inside namespace Seed, so Log and LogWarning calls forward to Debuger
 * instead of Unity's logger.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Inside namespace Seed, Debug.Log goes through Debuger, which prints only in debug builds or
	/// when logging is on.
	/// </summary>
	internal class Debug
	{
		public static void Log(object msg)
		{
			Debuger.Log(msg);
		}

		public static void LogWarning(object msg)
		{
			Debuger.LogWarning(msg);
		}
	}
}
