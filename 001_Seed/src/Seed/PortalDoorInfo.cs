/*
 * Unity component that holds the data for one room's portal door: master ID, name and level,
 * member count, join flag, room, map, type, position and a PortalInfo reference.
 */
using UnityEngine;

namespace Seed
{
    public class PortalDoorInfo : MonoBehaviour
    {
        public int masterID = 0;

        public string masterName = string.Empty;

        public int memberCount = 0;

        public bool canAdd = true;

        public long roomID = 0;

        public int masterLevel = 0;

        public Vector3 position = Vector3.zero;

        public int mapID = 0;

        public int type = 0;

        public PortalInfo door;
    }
}
