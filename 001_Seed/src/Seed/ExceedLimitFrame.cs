/*
 * Drives the ExceedLimit boss screen from the data held in ExceedLimitMgr.Instance. Start calls
 * Init, which fills the damage ranking, the player's own row, the boss name and 3D model, the
 * recent damage log, the current and next reward tiers, the pet bonus slots and the attack
 * counter. Update counts the manager's remainTime down by one for each elapsed second and redraws
 * the timer, and RefreshTime enables the Go button when the time reaches zero with attacks left.
 * The buttons open the reward list or the rules hint, or send the map enter request.
 * UnRegisteEvents destroys the boss model and the manager itself.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using profile;
using Seed;
using UnityEngine;
namespace Seed
{
    class ExceedLimitFrame : GUIFrame
    {
        /// <summary>
        /// This model is shown in the view's model holder; ShowModel and UnRegisteEvents destroy it
        /// before replacing or dropping it.
        /// </summary>
        public Model bossModel;
        private int hour;
        private int minutes;
        private int seconds;
        /// <summary>
        /// Holds the seconds accumulated since the last countdown tick; the setter lets other code
        /// reset it.
        /// </summary>
        private float needRefreshTime;
        /// <summary>
        /// This buffer is reused for the timer text and emptied at the start of each RefreshTime.
        /// </summary>
        private StringBuilder serializeStr = new StringBuilder();

        public static ExceedLimitFrame Instance = null;
        public ExceedLimitFrame()
            : base()
        {
        }

        public float NeedRefreshTime
        {
            set { needRefreshTime = value; }
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExceedLimitFrame>("ExceedLimit");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ExceedLimit");
        }

        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("ExceedLimit_Close", ExceedLimit_Close);
            App.game.guiMgr.RegisterEvent("ExceedLimit_Rank", ExceedLimit_Rank);
            App.game.guiMgr.RegisterEvent("ExceedLimit_Desc", ExceedLimit_Desc);
            App.game.guiMgr.RegisterEvent("ExceedLimit_Go", ExceedLimit_Go);

            App.game.guiMgr.RegisterCloseEvent("ExceedLimit", ExceedLimit_Close);
        }

        public override void UnRegisteEvents()
        {
            if (bossModel != null)
            {
                bossModel.DestroyModel();
                bossModel = null;
            }

            // Closing the frame also destroys ExceedLimitMgr, so its data must exist again before
            // Init can run on a later open.
            ExceedLimitMgr.DestoryExceedLimitMgr();
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("ExceedLimit_Close");
            App.game.guiMgr.UnRegisterEvent("ExceedLimit_Rank");
            App.game.guiMgr.UnRegisterEvent("ExceedLimit_Desc");
            App.game.guiMgr.UnRegisterEvent("ExceedLimit_Go");

            App.game.guiMgr.UnRegisterCloseEvent("ExceedLimit");
        }

        public override void Start()
        {
            base.Start();
            Init();
        }

        public override void Update()
        {
            base.Update();
            // At most one second is taken off per frame, and the remainder carries over: with 1.5
            // accumulated, one tick leaves 0.5. While remainTime is 0, nothing is taken off and
            // the accumulator keeps growing.
            needRefreshTime += Time.deltaTime;
            if (needRefreshTime > 1 && ExceedLimitMgr.Instance.remainTime > 0)
            {
                needRefreshTime--;
                ExceedLimitMgr.Instance.remainTime--;
                RefreshTime();
            }
        }

        private void ExceedLimit_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ExceedLimit");
            UnRegister();
        }

        private void ExceedLimit_Rank(string msg)
        {
            ExceedLimitRewardFrame.Register();
            App.game.guiMgr.ShowFrame("ExceedLimitReward");
        }

        private void ExceedLimit_Desc(string msg)
        {
            // Register(true) shows the hint frame before Init writes the localized rules text into
            // it.
            ExceedLimitHintFrame.Register(true);
            ExceedLimitHintFrame.Instance.Init(App.game.multiLangMgr.GetText("ExceedLimitHint_notes"));
        }

        private void ExceedLimit_Go(string msg)
        {
            // If no attacks are left, or the countdown is still running, a localized tip is shown
            // and nothing is sent. The enter request goes out only with at least one attack left
            // and remainTime at 0.
            if (ExceedLimitMgr.Instance.remainAttckNum < 1)
            {
                string str = App.game.multiLangMgr.GetText("ExceedLimit_limit_times");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

            if (ExceedLimitMgr.Instance.remainTime > 0)
            {
                string str = App.game.multiLangMgr.GetText("ExceedLimit_remain_time");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

            MsgExceedLimit.SendExceedLimitMapEnter();
        }

        private void Init()
        {
            // Lights are created in the view's model holder, which is where ShowModel later
            // parents the boss.
            CommonTools.CreateLights(ExceedLimit.Instance.Model);

            #region hurtRank
            // The ranking shows at most ShowRankNum rows in list order; for example, 20 entries
            // with ShowRankNum 10 draw the first 10.
            int rankCount = ExceedLimitMgr.Instance.rankInfoL.Count;
            if (ExceedLimitMgr.Instance.ShowRankNum < rankCount)
                rankCount = ExceedLimitMgr.Instance.ShowRankNum;
            ExceedLimit.Instance.exceedLimitRankItems.CreateItems(rankCount);
            ExceedLimitRankItem rankItem = null;
            ExceedLimitRankInfo rankInfo = null;
            for (int i = 0; i < rankCount; i++)
            {
                rankItem = ExceedLimit.Instance.exceedLimitRankItems.GetExceedLimitRankItem(i);
                rankInfo = ExceedLimitMgr.Instance.rankInfoL[i];
                rankItem.SetRank(rankInfo.rank);
                rankItem.Name = rankInfo.role_name;
                rankItem.Hurt = rankInfo.hurt.ToString();
            }
            // The player's own rank, name and damage fill a separate row, whether or not the
            // player appears in the list above.
            ExceedLimit.Instance.SetUseInfo(ExceedLimitMgr.Instance.useInfo.rank,
                ExceedLimitMgr.Instance.useInfo.role_name, ExceedLimitMgr.Instance.useInfo.hurt);
            #endregion

            #region monster model&name
            s_npc_info.s_npc_info_data monsterInfo = s_npc_info.GetDataById(ExceedLimitMgr.Instance.bossID);
            ExceedLimit.Instance.bossName.text = App.game.multiLangMgr.GetText(monsterInfo.name);
            ShowModel(monsterInfo.model);
            #endregion

            #region hurtDesc
            // Log entries are written backwards into the Desc labels: with 3 entries, entry 0 goes
            // to slot 2 and entry 2 to slot 0. The player's own entries show the local nickname
            // instead of the stored name.
            int hurtDescCount = ExceedLimitMgr.Instance.hurtInfoL.Count;
            string playerName = string.Empty;
            int i1 = 0;
            for (; i1 < hurtDescCount; i1++)
            {
                if (ExceedLimitMgr.Instance.hurtInfoL[i1].role_id != App.game.localUserData.UserID)
                    playerName = ExceedLimitMgr.Instance.hurtInfoL[i1].role_name;
                else
                    playerName = App.game.localUserData.Nickname;

                ExceedLimit.Instance.Desc[hurtDescCount - i1 - 1].text = App.game.multiLangMgr.GetText("ExceedLimit_hurt",
                    new string[] { playerName, ExceedLimitMgr.Instance.hurtInfoL[i1].hurt.ToString() });
            }
            // Slots from the entry count up to ShowMaxHurtDesc are emptied; when the entry count
            // reaches ShowMaxHurtDesc, none are cleared.
            for (; i1 < ExceedLimitMgr.Instance.ShowMaxHurtDesc; i1++)
            {
                ExceedLimit.Instance.Desc[i1].text = string.Empty;
            }
            #endregion

            #region award
            // Reward tiers are read in id order from 1 to the row count. The first tier whose
            // level_max is at or above the player's nonzero rank becomes the next package, and the
            // tier before it becomes the current one. With level_max 10, 50 and 100, rank 30 gives
            // current tier 1 and next tier 2, and rank 5 gives only a next package. Rank 0 or 150
            // leaves next empty and sets current to the last tier.
            int curCampId = s_boss_one_info.GetDataCount();
            string curAwardPackageId = string.Empty;
            string nextAwardPackageId = string.Empty;
            s_boss_one_info.s_boss_one_info_data one = null;
            for (int i2 = 1; i2 <= curCampId; i2++)
            {
                one = s_boss_one_info.GetDataById(i2);
                if (ExceedLimitMgr.Instance.useInfo.rank != 0 &&
                    ExceedLimitMgr.Instance.useInfo.rank <= one.level_max)
                {
                    nextAwardPackageId = one.package;
                    break;
                }
                else
                {
                    curAwardPackageId = one.package;
                }
            }
            // awardType is 1 when no next package was found, 0 when only a next package exists
            // (the rank is within the first tier), and 2 when both exist.
            int awardType = 2;
            if (string.IsNullOrEmpty(nextAwardPackageId))
            {
                awardType = 1;
            }
            else
            {
                if (string.IsNullOrEmpty(curAwardPackageId))
                {
                    awardType = 0;
                }
            }

            ExceedLimit.Instance.IsTopRank(awardType);
            ShowAward(curAwardPackageId, nextAwardPackageId);
            #endregion

            #region pet info
            string name = string.Empty;
            string desc = string.Empty;
            string icon = string.Empty;
            string image_kuang = string.Empty;
            int petNum = ExceedLimitMgr.Instance.petInfoL.Count;
            s_pet_info_info.s_pet_info_info_data petInfo = null;
            List<s_pet_evolution_info.s_pet_evolution_info_data> he = null;
            for (int i = 0; i < petNum; i++)
            {
                // Each pet slot uses the first evolution row that matches the required pet and
                // quality, for both the name and the frame image.
                petInfo = s_pet_info_info.GetDataById(ExceedLimitMgr.Instance.petInfoL[i].need_pet);
                he = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id","quality"},
                    new string[]{"==","=="}, new string[]{ExceedLimitMgr.Instance.petInfoL[i].need_pet.ToString(),
                    ExceedLimitMgr.Instance.petInfoL[i].quality.ToString()});

                // An owned pet (pet_id above 0) shows its icon, its evolved name and a green bonus
                // of quality times hurtRatio percent; for example, quality 3 with ratio 5 gives
                // "+15%". A missing pet gets its icon name with "_cool" appended, a fixed colour
                // tag and "+0%".
                if (ExceedLimitMgr.Instance.petInfoL[i].pet_id > 0)
                {
                    icon = petInfo.icon;
                    name = App.game.multiLangMgr.GetText(he[0].name);
                    // need_type 1 picks the role damage text; every other value picks the pet
                    // damage text.
                    if (ExceedLimitMgr.Instance.petInfoL[i].need_type == 1)
                    {
                        desc = App.game.multiLangMgr.GetText("ExceedLimit_role_hurt");
                    }
                    else
                    {
                        desc = App.game.multiLangMgr.GetText("ExceedLimit_pet_hurt");
                    }

                    desc += CommonTools.multiLanguageColor_bagGreen;
                    desc += "+";
                    desc += (ExceedLimitMgr.Instance.petInfoL[i].quality * ExceedLimitMgr.Instance.hurtRatio).ToString();
                    desc += "%";
                    desc += CommonTools.multiLanguageColor_end;
                }
                else
                {
                    icon = petInfo.icon + "_cool";
                    name = "[c5a388]" + App.game.multiLangMgr.GetText("ExceedLimit_have_not_pet") + CommonTools.multiLanguageColor_end;
                    desc = "[c5a388]";
                    if (ExceedLimitMgr.Instance.petInfoL[i].need_type == 1)
                    {
                        desc += App.game.multiLangMgr.GetText("ExceedLimit_role_hurt");
                    }
                    else
                    {
                        desc += App.game.multiLangMgr.GetText("ExceedLimit_pet_hurt");
                    }

                    desc += "+0";
                    desc += "%";
                    desc += CommonTools.multiLanguageColor_end;
                }

                image_kuang = he[0].image_kuang;
                ExceedLimit.Instance.SetPetInfo(i, name, icon, image_kuang, desc);
            }
            #endregion

            // The attack counter reads remaining over total, for example "2/3". Go is disabled
            // here, and RefreshTime turns it on if the countdown has already finished with attacks
            // left.
            ExceedLimit.Instance.times.text = ExceedLimitMgr.Instance.remainAttckNum + "/" + ExceedLimitMgr.Instance.attckNumTotal;
            ExceedLimit.Instance.SetGo(false);

            RefreshTime();
        }

        private void RefreshTime()
        {
            // A negative remaining time is clamped to 0, so the label never goes negative and the
            // zero check for Go still matches.
            if (ExceedLimitMgr.Instance.remainTime < 0)
            {
                ExceedLimitMgr.Instance.remainTime = 0;
            }

            #region time
            // Minutes and seconds are each padded to two digits: 125 seconds gives minutes 2 and
            // seconds 5, so the label reads "02:05".
            int time = ExceedLimitMgr.Instance.remainTime;

            hour = time / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            minutes = time % 3600 / 60;
            if (minutes < 10)
                serializeStr.Append("0");
            serializeStr.Append(minutes);
            serializeStr.Append(":");
            seconds = time % 60;
            if (seconds < 10)
                serializeStr.Append("0");
            serializeStr.Append(seconds);

            ExceedLimit.Instance.remainTime.text = serializeStr.ToString();
            #endregion

            // Go is only ever switched on here. The countdown label is shown while time remains
            // and attacks are left, and hidden otherwise.
            if (ExceedLimitMgr.Instance.remainTime == 0 && ExceedLimitMgr.Instance.remainAttckNum > 0)
                ExceedLimit.Instance.SetGo(true);
            if (ExceedLimitMgr.Instance.remainTime > 0 && ExceedLimitMgr.Instance.remainAttckNum > 0)
                ExceedLimit.Instance.ShowRemainTime(true);
            else
                ExceedLimit.Instance.ShowRemainTime(false);
        }

        private void ShowModel(string modelName)
        {
            // Any earlier model is destroyed first, so repeated calls leave a single boss in the
            // holder.
            if (bossModel != null)
            {
                bossModel.DestroyModel();
                bossModel = null;
            }
            bossModel = ModelFact.CreateSingleModel(modelName);
            // The model loops its "breath" animation, and every skinned renderer gets the
            // "Seed/chooseCharacter" shader.
            bossModel.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            bossModel.baseModel.GetComponent<Animation>().CrossFade("breath");

            SkinnedMeshRenderer[] renders = bossModel.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < renders.Length; i++)
            {
                renders[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

            int guiLayer = LayerMask.NameToLayer("GUI");
            bossModel.baseModel.layer = guiLayer;
            // Passing true includes inactive children, so parts that are enabled later are also on
            // the GUI layer.
            Transform[] ts = bossModel.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform tra in ts)
            {
                tra.gameObject.layer = guiLayer;
            }

            bossModel.baseModel.transform.parent = ExceedLimit.Instance.Model;
            bossModel.baseModel.transform.localPosition = new Vector3(0, -85, 500);
            // The base scale of 40 is multiplied by the xianxue_UI factor of the first matching
            // s_npc_ui_model_info row; with no matching row, the model keeps 40.
            float defaultScale = 40f;
            List<s_npc_ui_model_info.s_npc_ui_model_info_data> monsterModelInfo = s_npc_ui_model_info.GetDataByQuery(new string[] { "model_name" }, new string[] { "==" }, new string[] { modelName });
            if (monsterModelInfo.Count > 0)
            {
                defaultScale *= monsterModelInfo[0].xianxue_UI;
            }
            bossModel.baseModel.transform.localScale = new Vector3(defaultScale, defaultScale, defaultScale);
            bossModel.baseModel.transform.eulerAngles = new Vector3(0, 147, 0);
            ExceedLimit.Instance.Model.GetComponent<GUIModel>().UpCount = 0;
        }

        /// <summary>
        /// The first argument fills the next-rank slots and the second fills the current-rank
        /// slots. Each argument is a comma-separated list of drop packet ids, and each packet
        /// string is read as id, type and count from its first three comma fields. An empty
        /// argument leaves that side untouched.
        /// </summary>
        private void ShowAward(string nextAwardPackageId, string curAwardPackageId)
        {
            #region next
            s_drop_packet_info.s_drop_packet_info_data item = null;
            List<string> awardData = null;
            if (!string.IsNullOrEmpty(nextAwardPackageId))
            {
                string[] package = nextAwardPackageId.Split(',');
                awardData = new List<string>();
                for (int i = 0; i < package.Length; i++)
                {
                    item = s_drop_packet_info.GetDataById(int.Parse(package[i]));
                    awardData.Add(item.packet);
                }
                // max is the number of rewards drawn, capped at 2, and max2 is the slot count
                // cleared up to. With one packet, slot 0 is filled and slot 1 is cleared.
                int max = 2;
                int max2 = 2;
                if (awardData.Count < max)
                    max = awardData.Count;
                int award_id = 0;
                int award_num = 0;
                int award_type = 0;
                string awardName = string.Empty;
                int i1 = 0;
                for (; i1 < max; i1++)
                {
                    award_id = int.Parse(awardData[i1].Split(',')[0]);
                    award_type = int.Parse(awardData[i1].Split(',')[1]);
                    award_num = int.Parse(awardData[i1].Split(',')[2]);
                    awardName = CommonTools.GetPackageResIconName(award_id, award_type);
                    ExceedLimit.Instance.SetNextRankInfo(i1, awardName, award_num);
                }
                for (; i1 < max2; i1++)
                {
                    ExceedLimit.Instance.SetNextRankInfo(i1, string.Empty, 0);
                }
            }
            #endregion

            #region cur
            if (!string.IsNullOrEmpty(curAwardPackageId))
            {
                string[] package = curAwardPackageId.Split(',');
                awardData = new List<string>();
                for (int i = 0; i < package.Length; i++)
                {
                    item = s_drop_packet_info.GetDataById(int.Parse(package[i]));
                    awardData.Add(item.packet);
                }
                int max = 2;
                int max2 = 2;
                if (awardData.Count < max)
                    max = awardData.Count;
                int award_id = 0;
                int award_num = 0;
                int award_type = 0;
                string awardName = string.Empty;
                int i1 = 0;
                for (; i1 < max; i1++)
                {
                    award_id = int.Parse(awardData[i1].Split(',')[0]);
                    award_type = int.Parse(awardData[i1].Split(',')[1]);
                    award_num = int.Parse(awardData[i1].Split(',')[2]);
                    awardName = CommonTools.GetPackageResIconName(award_id, award_type);
                    ExceedLimit.Instance.SetCurRankInfo(i1, awardName, award_num);
                }
                for (; i1 < max2; i1++)
                {
                    ExceedLimit.Instance.SetCurRankInfo(i1, string.Empty, 0);
                }
            }
            #endregion
        }
    }
}
