// Stand-in for the Unity engine (UnityEngine): SystemInfo, facts about the device: those of this machine.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}
}
