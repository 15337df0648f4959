// Stand-in for the Unity engine (UnityEngine): AndroidJavaObject, a Java object on Android. There is no Java
// here: calls return the default of their type (a string call returns "").
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { }

		internal static T Default<T>() { return typeof(T) == typeof(string) ? (T)(object)"" : default(T); }

		public T Call<T>(string methodName, params object[] args) { return Default<T>(); }
	}
}
