/*
 * Keeps one static id-to-SSkillInfo dictionary shared by every caller. ParseSKillInfo fills it
 * through SkillInfoReader. AddSkillInfo logs a duplicate id and keeps the first entry, and
 * GetSKillInfo logs an unknown id and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    public class SkillInfoManager
    {
        static Dictionary<int, SSkillInfo> skillInfoDic = new Dictionary<int, SSkillInfo>();

        public static int skillInfoHasBeenLoaded = 0;//1时静态数据已经被加载

        //添加技能，将其存储到集合中
        public static void AddSkillInfo(int id, SSkillInfo skillInfo)
        {
            // A duplicate id leaves the existing entry in place; the new info is dropped after
            // logging.
            if (skillInfoDic.ContainsKey(id))
            {
                Debuger.LogError("skill id is already in the dictionary! ============> AddSkillInfo");
            }
            else
            {
                skillInfoDic.Add(id, skillInfo);
            }
        }

        //获取某技能信息
        public static SSkillInfo GetSKillInfo(int id)
        {
            // Callers must handle the null returned for an unknown id.
            if (skillInfoDic.ContainsKey(id))
            {
                return skillInfoDic[id];
            }
            else
            {
                Debuger.LogError("skill id is not in dictinary ! ==============> GetSKillInfo" + id);
                return null;
            }
        }

        //解析技能配置数据
        public static void ParseSKillInfo()
        {
            SkillInfoReader sr = new SkillInfoReader();
            sr.Parse(skillInfoDic);
        }
    }
}
