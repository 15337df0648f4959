/*
 * On start, fills the ExceedLimit reward list with one row per s_boss_one_info tier. Each row
 * shows the tier's rank range and up to two rewards from its drop packets. ExceedLimitFrame's
 * ranking button opens this frame, and both its close button and its close event close and
 * unregister it.
 */
using System.Collections.Generic;
using profile;
using Seed;
using UnityEngine;
namespace Seed
{
    class ExceedLimitRewardFrame : GUIFrame
    {
        public static ExceedLimitRewardFrame Instance = null;
        public ExceedLimitRewardFrame()
            : base()
        {

        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExceedLimitRewardFrame>("ExceedLimitReward");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExceedLimitReward");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ExceedLimitReward_Close", ExceedLimitReward_Close);
            App.game.guiMgr.RegisterCloseEvent("ExceedLimitReward", ExceedLimitReward_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ExceedLimitReward_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ExceedLimitReward");
        }

        public override void Start()
        {
            base.Start();
            Init();
        }

        public override void Update()
        {
            base.Update();
        }

        private void ExceedLimitReward_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ExceedLimitReward");
            UnRegister();
        }

        private void Init()
        {
            // Tier ids run from 1 to the row count, and view row i - 1 shows tier i.
            int curCampId = s_boss_one_info.GetDataCount();
            ExceedLimitReward.Instance.exceedLimitRewardItems.CreateItems(curCampId);

            ExceedLimitRewardItem rewardItem = null;
            s_boss_one_info.s_boss_one_info_data one = null;
            int max = 2;
            int max2 = 2;
            for (int i = 1; i <= curCampId; i++)
            {
                rewardItem = ExceedLimitReward.Instance.exceedLimitRewardItems.GetExceedLimitRewardItem(i - 1);
                one = s_boss_one_info.GetDataById(i);
                rewardItem.SetRank(one.level_min, one.level_max);

                List<string> awardData = new List<string>();
                // A tier's package field is a comma-separated list of drop packet ids. Each
                // packet's string is read as id, type and count from its first three comma fields.
                string[] package = one.package.Split(',');
                s_drop_packet_info.s_drop_packet_info_data item = null;
                for (int i1 = 0; i1 < package.Length; i1++)
                {
                    item = s_drop_packet_info.GetDataById(int.Parse(package[i1]));
                    awardData.Add(item.packet);
                }

                // max2 is reset for each tier and capped at that tier's packet count, while max
                // stays 2 as the slot count per row. A tier with one packet sets the row to one
                // item and clears slot 1.
                max2 = 2;
                if (awardData.Count < max2)
                    max2 = awardData.Count;
                rewardItem.SetItemNum(max2);
                int award_id = 0;
                int award_num = 0;
                int award_type = 0;
                string awardName = string.Empty;
                int i2 = 0;
                for (; i2 < max2; i2++)
                {
                    award_id = int.Parse(awardData[i2].Split(',')[0]);
                    award_type = int.Parse(awardData[i2].Split(',')[1]);
                    award_num = int.Parse(awardData[i2].Split(',')[2]);
                    awardName = CommonTools.GetPackageResIconName(award_id, award_type);
                    rewardItem.SetItemInfo(i2, awardName, award_num.ToString());
                }
                for (; i2 < max; i2++)
                {
                    rewardItem.SetItemInfo(i2, string.Empty, string.Empty);
                }
            }
        }
    }
}
