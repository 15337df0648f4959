// Stand-in for the Unity engine (UnityEngine): Application, the running player: a desktop platform unless the
// host plays a phone, folder paths the host sets, level loading (done by PlayerLoop at the end of the frame), the log hook.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback logHandler;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		// The host points these at its run folder.
		public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
		public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
		public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");

		public static int targetFrameRate { get; set; } = -1;
		public static bool isLoadingLevel { get; internal set; }

		public static void LoadLevel(string name) { PlayerLoop.RequestLevel(name, -1); }
		public static void LoadLevel(int index) { PlayerLoop.RequestLevel(null, index); }

		public static void RegisterLogCallback(LogCallback handler) { logHandler = handler; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit() { PlayerLoop.QuitRequested = true; }
	}
}
