// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass, a Java class on Android: the .NET type the host
// joined under its name (see AndroidJavaObject), its static members called by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, Type> joined = new Dictionary<string, Type>();

		public AndroidJavaClass(string className) : base(className) { }

		// The host: the .NET type that stands for the Java class of that name.
		public static void Join(string className, Type type) { joined[className] = type; }

		internal static Type Joined(string className)
		{
			Type type;
			return joined.TryGetValue(className, out type) ? type : null;
		}

		public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, args)); }

		public T GetStatic<T>(string fieldName) { return Result<T>(Field(fieldName)); }
	}
}
