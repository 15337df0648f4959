/*
 * Keeps one shared TeamMgr, created on the first read of Instance, that holds a type, a room ID
 * and a map ID as plain integers. Any caller can read or overwrite these values, and the setters
 * store them as given with no range checks.
 */
using UnityEngine;

namespace Seed
{
    class TeamMgr
    {

        private static TeamMgr instance = null;

        private int type;
        private int roomID;
        private int mapID;
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public int RoomID
        {
            get
            {
                return roomID;
            }

            set
            {
                roomID = value;
            }
        }


        public int MapID
        {
            get
            {
                return mapID;
            }

            set
            {
                mapID = value;
            }
        }

        public static TeamMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TeamMgr();
                }
                return instance;
            }
        }

       
    }
}
