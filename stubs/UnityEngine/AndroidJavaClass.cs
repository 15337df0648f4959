// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass, a Java class on Android. There is no Java
// here: a static call for an object gives a new AndroidJavaObject, others the default of their type.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(methodName);
			return Default<T>();
		}
	}
}
