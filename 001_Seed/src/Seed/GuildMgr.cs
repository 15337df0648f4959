/*
 * Holds the singleton's guild list, plus the record of the guild the player applied to or joined,
 * and marks entries as already applied. UpdateGuildsState marks every entry and curGuildInfo.
 * UpdateGuildState marks only entries whose group_id equals CurGuildID, so CurGuildID must be set
 * before it is called.
 */
using System.Collections;

namespace Seed
{
    public class GuildMgr
    {
        /// <summary>
        /// Untyped list. Every read casts its elements to GuildInfo.
        /// </summary>
        public ArrayList GuildList = new ArrayList();
        private long curItemId = 0;

        /// <summary>
        /// Kept apart from GuildList, so clearing the list does not touch it.
        /// </summary>
        public GuildInfo curGuildInfo = new GuildInfo();//当前加入公会的信息(审核记录是) 

        private static GuildMgr instance = null;
        public static GuildMgr Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new GuildMgr();
                }
                return instance;
            }
        }

        public void AddGuild(GuildInfo info)
        {
            GuildList.Add(info);
        }

        public void ClearGuildList()
        {
            GuildList.Clear();
        }

        public int GetGuildCount()
        {
            return GuildList.Count;
        }

        public GuildInfo GetGuildByIndex(int index)
        {
            // Returns null when the index is past the end of the list.
            if (index < GuildList.Count)
                return (GuildInfo)GuildList[index];
            else
                return null;
        }

        public GuildInfo GetGuildById(long id)
        {
            for (int i = 0; i < GuildList.Count; i++)
            {
                GuildInfo _info = (GuildInfo)GuildList[i];
                // Returns the first entry with a matching group_id. Duplicates are not merged.
                if (_info.group_id == id)
                {
                    return _info;
                }
            }
            return null;
        }

        /// <summary>
        /// 更新公会列表已经申请状态
        /// </summary>
        public void UpdateGuildsState()
        {
            for (int i = 0; i < GuildList.Count; i++)
            {
                GuildInfo _info = (GuildInfo)GuildList[i];
                // Marks every listed guild, whatever its id.
                _info.already = true;
            }
            curGuildInfo.already = true;
        }

        /// <summary>
        /// 更新申请公会的信息
        /// </summary>
        public void UpdateGuildState()
        {
            for (int i = 0; i < GuildList.Count; i++)
            {
                GuildInfo _info = (GuildInfo)GuildList[i];
                if (_info.group_id == instance.CurGuildID)
                {
                    _info.already = true;
                }
            }

            if (curGuildInfo.group_id == instance.CurGuildID)
            {
                curGuildInfo.already = true;
            }
        }

        /// <summary>
        /// Plain accessor over curItemId. UpdateGuildState compares group_id against this value.
        /// </summary>
        public long CurGuildID
        {
            get { return curItemId; }
            set { curItemId = value; }
        }
    }
}
