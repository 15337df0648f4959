// Stand-in for the Unity engine (UnityEngine): ContextMenu, an editor hint; no effect here.
using System;

namespace UnityEngine
{
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
