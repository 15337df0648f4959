using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Quick team matching for the boss fight; it shows the player's stamina.
	/// </summary>
	class BossTeamFrame : GUIFrame
	{
		public static BossTeamFrame Instance = null;
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		
		public void setStrengthBar(int stamina)
		{
			Root.transform.FindChild("Camera/Panel/Center/stamina").GetComponent<UILabel>().text = stamina.ToString();
		}
	}
}
