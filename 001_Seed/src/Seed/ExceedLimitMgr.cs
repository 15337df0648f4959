/*
 * Holds the shared state for a boss fight: ranking rows, hurt entries, pet entries, attack counts
 * and timers. One lazily built instance holds all of it, and its limits come from config values
 * read when it is created. Destroying it clears the lists and drops the instance. FashionInfo is a
 * separate plain data row in the same namespace.
 */
using UnityEngine;

namespace Seed
{
    public class ExceedLimitRankInfo
    {
        public int rank;
        public long role_id;
        public string role_name = string.Empty;
        public long hurt;
    }

    public class ExceedLimitPetInfo
    {
        public int pet_id;
        public int quality;
        public int need_pet;
        public int need_type;//需求类型
    }

    public class ExceedLimitMgr
    {
        public System.Collections.Generic.List<ExceedLimitRankInfo> rankInfoL;
        public System.Collections.Generic.List<ExceedLimitHurtInfo> hurtInfoL;
        public System.Collections.Generic.List<ExceedLimitPetInfo> petInfoL;
        public ExceedLimitRankInfo useInfo = new ExceedLimitRankInfo();
        public int attckNumTotal = 1;
        public int hurtRatio = 1;
        public int remainTime = 0;
        public int remainAttckNum = 0;
        public int bossID = 0;

        public int ShowRankNum = 10;
        public int ShowMaxHurtDesc = 3;

        /// <summary>
        /// Each config string goes through int.Parse, so a missing or non-numeric value throws
        /// here.
        /// </summary>
        private void Init()
        {
            rankInfoL = new System.Collections.Generic.List<ExceedLimitRankInfo>();
            hurtInfoL = new System.Collections.Generic.List<ExceedLimitHurtInfo>();
            petInfoL = new System.Collections.Generic.List<ExceedLimitPetInfo>();

            attckNumTotal = int.Parse(SysDef.GetConfig("boss_oneplayer_cishu"));
            // Integer division drops the remainder: a config value of 25 gives 2, and anything
            // under 10 gives 0.
            hurtRatio = int.Parse(SysDef.GetConfig("boss_oneplayer_pet_xishu"))/10;
            ShowRankNum = int.Parse(SysDef.GetConfig("boss_oneplayer_ui_paihang_renshu"));
        }

        private static ExceedLimitMgr instance = null;
        public static ExceedLimitMgr Instance
        {
            get
            {
                // Init runs only on the first access, so each instance reads config once.
                if(instance == null)
                {
                    instance = new ExceedLimitMgr();
                    instance.Init();
                }
                return instance;
            }
        }

        /// <summary>
        /// Instance must have been read before this is called. After it, the next Instance access
        /// builds a new object and reads config again.
        /// </summary>
        public static void DestoryExceedLimitMgr()
        {
            instance.rankInfoL.Clear();
            instance.hurtInfoL.Clear();
            instance.petInfoL.Clear();
            instance = null;
        }
    }

    public class FashionInfo
    {
        public int fashionid;
        public int state;
        public int type;
        public int daystate = 1; //0=保密 1=公开
        public int uistate = 0; //0=sole 1=suit
        public int level;
    }
}
