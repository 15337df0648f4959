// Stand-in for the Unity engine (UnityEngine): SerializeField, a private field kept in the prefab (copied by
// Instantiate, filled on placeholders).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
