using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The totem's battle report of either side; the report's reply marks the side fetched. Nothing
	/// shows it.
	/// </summary>
	class GuildTotemFrame : GUIFrame
	{
		public static GuildTotemFrame Instance = null;
		
		public bool HasFetchedTeamInfo = false;
		public bool HasFetchedRivalInfo = false;
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
	}
}
