/*
 * Lists the league reward tiers. Start first adds one view item for each s_league_info row.
 * UpdateReward then fills item i from the i-th row with id at least 1, reading the reward from
 * that row's dropPacket2 drop packet. A background click and the close button both hide and
 * unregister the frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class CompetitiveRewardFrame : GUIFrame
    {
        public static CompetitiveRewardFrame Instance = null;

        public CompetitiveRewardFrame()
        {
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<CompetitiveRewardFrame>("CompetitiveReward");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("CompetitiveReward");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CompetitiveReward_ClickBg", CompetitiveReward_ClickBg);
            App.game.guiMgr.RegisterEvent("CompetitiveReward_Close", CompetitiveReward_Close);
            App.game.guiMgr.RegisterCloseEvent("CompetitiveReward", CompetitiveReward_Close);
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CompetitiveReward_ClickBg");
            App.game.guiMgr.UnRegisterEvent("CompetitiveReward_Close");
            App.game.guiMgr.UnRegisterCloseEvent("CompetitiveReward");
        }
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("CompetitiveReward");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();

            // Items must be created before UpdateReward, which looks them up by index.
            InitUI();
            UpdateReward();
        }

        public override void Update()
        {
            base.Update();
        }

        private void CompetitiveReward_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("CompetitiveReward");
            UnRegister();
        }

        private void CompetitiveReward_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("CompetitiveReward");
            UnRegister();
        }

        public void InitUI()
        {
            int count = s_league_info.GetDataCount();

            for (int i = 0; i < count; i++)
            {
                CompetitiveReward.Instance.AddCompetitiveRewardItem();
            }

            CompetitiveReward.Instance.desc.text = App.game.multiLangMgr.GetText(700353);
        }

        public void UpdateReward()
        {
            List<s_league_info.s_league_info_data> datas = s_league_info.GetDataByQuery(new string[] { "id" }, new string[] { ">=" }, new string[] { "1" });

            for (int i = 0; i < datas.Count; i++)
            {
                CompetitiveRewardItem item = CompetitiveReward.Instance.GetItemByIndex(i);

                // A row without a matching item, for example when the query returns more rows than
                // items were created, is skipped.
                if (item != null)
                {
                    s_drop_packet_info.s_drop_packet_info_data dropData = s_drop_packet_info.GetDataById(datas[i].dropPacket2);

                    if (dropData != null)
                    {
                        string packet = dropData.packet;
                        // The packet is read as type,id,count, and each field must be numeric for
                        // Convert.ToInt32. Fewer than three fields leaves the item blank, and
                        // extra fields are ignored. For 3,1001,50 the item shows 50 with the icon
                        // for type 3 and id 1001, and uses the row's own icon as the cup sprite.
                        string[] str = packet.Split(',');
                        if (str.Length > 2)
                        {
                            int respType = Convert.ToInt32(str[0]);
                            int resptId = Convert.ToInt32(str[1]);
                            int num = Convert.ToInt32(str[2]);

                            item.teamvalue.text = num.ToString();
                            item.teamicon.spriteName = CommonTools.GetPackageResIconName(respType, resptId);
                            item.teamcup.spriteName = datas[i].icon;
                        }
                    }
                }
            }
        }
    }
}
