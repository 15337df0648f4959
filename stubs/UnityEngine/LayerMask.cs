// Stand-in for the Unity engine (UnityEngine): LayerMask, a set of layers, and the project's layer names.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "",
			"GUI", "GUIModel", "Player", "NPC", "Monster", "Weapon", "Effect", "Runable", "ThroughPlayer"
		};

		public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName); }
	}
}
