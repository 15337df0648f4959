using System.Collections.Generic;
using System.IO;

namespace Seed
{
    /// <summary>
    /// Holds the two SQLite databases: static.db with the game's tables (read through the s_*_info
    /// classes) and dynamic.db with what the client writes itself (s_log).
    /// </summary>
    class DataBaseMgr
    {
        /// <summary>
        /// The folder of the databases, with a trailing separator: persistent storage when a copy
        /// is there, else StreamingAssets.
        /// </summary>
        public static string dbPath = string.Empty;

        public DbAccess staticDBA = null;
        public DbAccess dynamicDBA = null;

        /// <summary>
        /// s_npc_multiple_info by star, each list ordered by level, so [star][level - 1].
        /// </summary>
        public Dictionary<int, List<s_npc_multiple_info.s_npc_multiple_info_data>> npcMultipleD = new Dictionary<int, List<s_npc_multiple_info.s_npc_multiple_info_data>>();

        private bool loadPartData = false;

        public void Start()
        {
        }

        public void InitDB()
        {
            dbPath = File.Exists(PlatformDefine.PersistentDataPath() + "static.db") ? PlatformDefine.PersistentDataPath() : PlatformDefine.StreamingAssets();
            staticDBA = new DbAccess(dbPath + "static.db");
            dynamicDBA = new DbAccess(dbPath + "dynamic.db");
        }

        /// <summary>
        /// The data is loaded on the next Update, which then tells the start flow it is there.
        /// </summary>
        public void LoadPartData()
        {
            loadPartData = true;
        }

        public void Update()
        {
            if (!loadPartData)
            {
                return;
            }
            loadPartData = false;

            s_multi_language.LoadAllData();
            s_npc_multiple_info.LoadAllData();
            npcMultipleD.Clear();
            foreach (s_npc_multiple_info.s_npc_multiple_info_data data in s_npc_multiple_info.getInstance().dataMap.Values)
            {
                List<s_npc_multiple_info.s_npc_multiple_info_data> levels;
                if (!npcMultipleD.TryGetValue(data.star, out levels))
                {
                    levels = new List<s_npc_multiple_info.s_npc_multiple_info_data>();
                    npcMultipleD.Add(data.star, levels);
                }
                levels.Add(data);
            }
            foreach (List<s_npc_multiple_info.s_npc_multiple_info_data> levels in npcMultipleD.Values)
            {
                levels.Sort((a, b) => a.level.CompareTo(b.level));
            }

            App.game.multiLangMgr.ReadKeyList();
            App.game.gameStartFlow.LoadDataOver();
        }

        public void SaveAllData()
        {
            if (dynamicDBA != null)
            {
                s_log.SaveAllData();
            }
        }

        public void Shutdown()
        {
            if (staticDBA != null)
            {
                staticDBA.Close();
            }
            if (dynamicDBA != null)
            {
                dynamicDBA.Close();
            }
        }
    }
}
