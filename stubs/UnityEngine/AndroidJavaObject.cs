// Stand-in for the Unity engine (UnityEngine): AndroidJavaObject, a Java object on Android. There is no Java VM
// here: a host that plays a phone joins its Java classes as .NET types (AndroidJavaClass.Join), whose members are
// called by name; calls on anything else return the default of their type (a string call returns "").
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly Type type;
		readonly object target;

		public AndroidJavaObject(string className) : this(AndroidJavaClass.Joined(className), null) { }

		internal AndroidJavaObject(Type type, object target)
		{
			this.type = type;
			this.target = target;
		}

		internal static T Default<T>() { return typeof(T) == typeof(string) ? (T)(object)"" : default(T); }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public T Call<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, args)); }

		// A static member when this stands for a class, else the object's own.
		internal object Invoke(string methodName, object[] args)
		{
			return type == null ? null : type.GetMethod(methodName).Invoke(target, args);
		}

		internal object Field(string fieldName)
		{
			return type == null ? null : type.GetField(fieldName).GetValue(target);
		}

		// A Java object comes back wrapped; null as the default of the type asked for.
		internal static T Result<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(value == null ? null : value.GetType(), value);
			return value == null ? Default<T>() : (T)value;
		}
	}
}
