// Stand-in for the Unity engine (UnityEngine): ExecuteInEditMode, an editor hint; no effect here.
using System;

namespace UnityEngine
{
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
