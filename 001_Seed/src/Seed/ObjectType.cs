using Seed;
using profile;



namespace Seed {
	/// <summary>
	/// Values for objectType. SetingPlayerShow filters on player.
	/// </summary>
	internal class ObjectType {

		public const int none = 0;			// not in ObjectContainer
		public const int player = 1;		// 玩家
		public const int monster = 2;		// 怪物
		public const int npc = 3;			// NPC
	}
}
