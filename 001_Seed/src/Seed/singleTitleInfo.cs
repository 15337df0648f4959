/*
 * Pairs a title id with its display name, and describes one stage that stores the id of its title
 * along with its map, icon, name, level, stars and drop lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    public class singleTitleInfo
    {
        public int id;
        public string titleName;
        public singleTitleInfo(int ID,string title)
        {
            id = ID;
            titleName = title;
        }
    }
    public class singleCustomInfo
    {
        public int titleID;
        public int mapID;
        public string icon;
        public string customName;
        public int customLevel;
        public int stars;
        public List<int> firstDrops;
        public List<int> drops;
        /// <summary>
        /// stars is not set here and starts at 0; firstDrops and drops start as empty lists of item
        /// ints that callers fill afterwards.
        /// </summary>
        public singleCustomInfo(int titleid,int mapid, string Icon, string name, int level)
        {
            titleID = titleid;
            mapID = mapid;
            icon = Icon;
            customName = name;
            customLevel = level;
            firstDrops = new List<int>();
            drops = new List<int>();
        }
    }
}
