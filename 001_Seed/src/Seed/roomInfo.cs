/*
 * Holds a room's id, map id and type along with its member roles; type defaults to 0 and roles
 * starts as an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    public class roomInfo
    {
        public int type;
        public int roomID;
        public int mapID;
        public List<roleInfo> roles = new List<roleInfo>();
        public roomInfo(int RoomID, int MapID,int Type=0)
        {
            type = Type;
            roomID = RoomID;
            mapID = MapID;
        }
    }
}
