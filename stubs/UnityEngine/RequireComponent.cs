// Stand-in for the Unity engine (UnityEngine): RequireComponent, a component the script needs beside it;
// AddComponent adds it first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type required;

		public RequireComponent(Type requiredComponent) { required = requiredComponent; }
	}
}
