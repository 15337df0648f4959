/*
 * Holds the listing data of one team room: its id, an icon, nickname, level, combat, current
 * player count, room size and a canAdd flag, all set by the constructor.
 */
using UnityEngine;

namespace Seed
{
	internal class teamRoomInfo
	{

		public long room_id;
		public string icon;
		public string nick_name;
		public int level;
		public int combat;
		public int player_num;
		public int roomSize;
		public bool canAdd;

		public teamRoomInfo(long _room_id, string _icon, string _nick_name, int _level, int _combat, int _player_num, int _roomSize,bool _canAdd)
		{
			room_id = _room_id;
			icon = _icon;
			nick_name = _nick_name;
			level = _level;
			combat = _combat;
			player_num = _player_num;
			roomSize = _roomSize;
			canAdd = _canAdd;
		}
	}
}
