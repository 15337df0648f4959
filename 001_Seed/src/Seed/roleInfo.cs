/*
 * Holds a role's summary for lists, with three constructors that each fill a different subset of
 * fields; fields a constructor skips keep their defaults of 0, null or false.
 */
using UnityEngine;

namespace Seed
{
    public class roleInfo
    {
        public int index;
        public long roleID;
        public string icon;
        public string name;
        public string level;
        public string server;
        public int vip;
        public int combat;
        public bool master;
        /// <summary>
        /// Sets index but not roleID, name, server or combat, which stay 0 or null.
        /// </summary>
        public roleInfo(int Index, string Icon, string Level, int Vip, bool Master)
        {
            index = Index;
            icon = Icon;
            level = Level;
            vip = Vip;
            master = Master;
        }
        /// <summary>
        /// Sets roleID, name and server; index and combat stay 0.
        /// </summary>
        public roleInfo(long RoleID, string Icon, string Name, string Server, string Level, int Vip, bool Master)
        {
            roleID = RoleID;
            icon = Icon;
            name = Name;
            server = Server;
            level = Level;
            vip = Vip;
            master = Master;
        }
        /// <summary>
        /// Sets combat but not index, server or master; master stays false.
        /// </summary>
        public roleInfo(long RoleID, string Icon, string Name, string Level, int Vip, int Combat)
        {
            roleID = RoleID;
            icon = Icon;
            name = Name;
            level = Level;
            vip = Vip;
            combat = Combat;
        }
    }
}
