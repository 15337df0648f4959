// Stand-in for the Unity engine (UnityEngine): Debug, the log. Messages go to the console (warnings and
// errors to standard error) and to the handler set with Application.RegisterLogCallback.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		// A release player by default; the host may say otherwise.
		public static bool isDebugBuild { get; set; }

		public static void Log(object message) { Write(message, "", LogType.Log); }
		public static void LogWarning(object message) { Write(message, "", LogType.Warning); }
		public static void LogError(object message) { Write(message, Environment.StackTrace, LogType.Error); }
		public static void LogException(Exception exception) { Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }

		static void Write(object message, string stackTrace, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log)
				Console.Out.WriteLine(text);
			else
				Console.Error.WriteLine(type + ": " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
			Application.LogCallback handler = Application.logHandler;
			if (handler != null)
				handler(text, stackTrace ?? "", type);
		}
	}
}
