using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The rooms open for a single player stage; roomTitle, the stage's name, is set by the stage
	/// screen. Nothing shows it.
	/// </summary>
	class SinglePVERoomListFrame : GUIFrame
	{
		public static string roomTitle = string.Empty;
	}
}
