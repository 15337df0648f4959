/*
 * Drives the Jingling screen from a server page response. Open either refreshes a live Instance or
 * registers and shows the frame and calls Init, which fills mOpenMap and mUpgradeMap, builds
 * template lists from static tables and pushes labels, model and buttons into the Jingling view.
 * Init must run InitSkill before UpdateSkillButton, and InitJinglingInfo before anything reads
 * CurrentJinglingID. Most button handlers bound in RegisterEvents only send MsgPet requests.
 * RewardSuccess, DevourSuccess and FollowSuccess then change the maps or the follow state and
 * redraw. JinglingSkillInfo reads the static Instance, so it depends on a registered frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Seed
{
    class JinglingFrame : GUIFrame
    {
        /// <summary>
        /// One shuliang table row resolved for the player's career by InitSkill; rewardparam is the
        /// threshold compared with the number of opened entries.
        /// </summary>
        public class JinglingSkillInfo
        {
            public int id;
            public int skillid;
            public int rewardtype;
            public int rewardparam;
            public int multilangid;
            public JinglingSkillInfo() { }
            /// <summary>
            /// True once the live frame's mOpenMap holds at least rewardparam keys, e.g. 3 opened
            /// entries with rewardparam 3 gives true, 2 gives false; requires
            /// JinglingFrame.Instance to be set.
            /// </summary>
            public bool isCanConfig()
            {
                Debuger.LogError("JinglingFrame.Instance" + JinglingFrame.Instance.GetHashCode().ToString()+ "mOpenMap.Count " +Instance.mOpenMap.Count+ " rewardparam " + rewardparam);
                return JinglingFrame.Instance.mOpenMap.Count >= rewardparam;
            }
            /// <summary>
            /// True when this entry's career-specific skillid equals mHunjiId, which Init and
            /// SelectSkillSuccess keep set to the selected skill.
            /// </summary>
            public bool isHasConfig()
            {
                return App.game.localUserData.mHunjiId == skillid;
            }
            /// <summary>
            /// Icon name from the role skill table, or null when the skill has no row;
            /// Jingling_Skill appends "_cool" for entries that are neither selected nor unlockable.
            /// </summary>
            public string SkillIcon()
            {
                s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(skillid);
                if (data != null)
                {
                    return data.icon;
                }

                return null;
                        
            }
            /// <summary>
            /// Localized skill description looked up through the row's descriptionID, or null when
            /// the skill row is missing.
            /// </summary>
            public string SkillDesc()
            {
                s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(skillid);
                if (data != null)
                {
                    return App.game.multiLangMgr.GetText(data.descriptionID,null);
                }

                return null;
                
            }
        }
        /// <summary>
        /// Set by UpdateGroup: false as soon as any required resource for the shown group's next
        /// level falls short.
        /// </summary>
        private bool enoughEvolutionRes;
        /// <summary>
        /// Resource ids and types for the shown group's next level, index-aligned with each other
        /// and with the view's resList; Jingling_Res looks up tooltips by that slot index.
        /// </summary>
        private List<int> evolutionResesL = new List<int>();
        private List<int> evolutionResType = new List<int>();
        /// <summary>
        /// Keys are template ids reported open by the server or marked by RewardSuccess; values are
        /// always 0, so only key presence and Count matter.
        /// </summary>
        private Dictionary<int, int> mOpenMap = new Dictionary<int, int>();
        /// <summary>
        /// Group id to current upgrade level; a group with no key counts as level 0 everywhere it
        /// is read.
        /// </summary>
        private Dictionary<int, int> mUpgradeMap = new Dictionary<int, int>();
        /// <summary>
        /// Group of the last devour request, read back by DevourSuccess; stays -1 until
        /// Jingling_Evolution runs.
        /// </summary>
        public int mCurrentGroupID = -1;
        private int mLv;
        private int mRolePower;
        private int mRoleVip;
        /// <summary>
        /// Position into mTemplateIdMap; every read takes it modulo the map's Count, so it wraps.
        /// </summary>
        private int mCurrentIndex;
        /// <summary>
        /// Pet id of the local player's follow sprite, or -1 when none; it looks up the player
        /// object on every read.
        /// </summary>
        private int mFollowId
        {
            get
            {
                PetInfo follow = (ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).actorData).followSprite;
                if (follow == null) return -1;
                return ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).actorData.followSprite.PetId;
            }
        }

        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents; Open uses it to decide between
        /// refreshing and a full open.
        /// </summary>
        public static JinglingFrame Instance = null;
        public static void Register()
        {

            App.game.guiMgr.RegisterFrame<JinglingFrame>("Jingling");

        }
        public static void UnRegister()
        {

            App.game.guiMgr.UnRegisterFrame("Jingling", false);

        }
        /// <summary>
        /// Binds each button name to its handler, subscribes UpdateResLab to user data syncs and
        /// routes drag input to ModelControl.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Jingling_Res", new GUIMgr.ButtonEvent(Jingling_Res));
            App.game.guiMgr.RegisterEvent("jingling_Evolution", new GUIMgr.ButtonEvent(Jingling_Evolution));
            App.game.guiMgr.RegisterEvent("Jingling_FollowBtn", new GUIMgr.ButtonEvent(Jingling_FollowBtn));
            App.game.guiMgr.RegisterEvent("Jingling_LeftArrow", new GUIMgr.ButtonEvent(Jingling_LeftArrow));
            App.game.guiMgr.RegisterEvent("Jingling_RightArrow", new GUIMgr.ButtonEvent(Jingling_RightArrow));
            App.game.guiMgr.RegisterEvent("jingling_Reward", new GUIMgr.ButtonEvent(jingling_Reward));
            App.game.guiMgr.RegisterEvent("Jingling_Tun", new GUIMgr.ButtonEvent(Jingling_Tun));
            App.game.guiMgr.RegisterEvent("Jingling_Skill", new GUIMgr.ButtonEvent(Jingling_Skill));
            App.game.guiMgr.RegisterEvent("Jingling_LevelUpPlayOver", new GUIMgr.ButtonEvent(Jingling_LevelUpPlayOver));
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
            ProfileModelControl.Instance.ModelControl = ModelControl;
        }
        /// <summary>
        /// Undoes RegisterEvents and destroys the displayed model; clearing the resource lists
        /// drops the last group's entries.
        /// </summary>
        public override void UnRegisteEvents()
        {
            if (charactor != null)
            {
                charactor.DestroyModel();
                charactor = null;
            }
            evolutionResesL.Clear();
            evolutionResType.Clear();

            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Jingling_Res");
            App.game.guiMgr.UnRegisterEvent("jingling_Evolution");
            App.game.guiMgr.UnRegisterEvent("Jingling_FollowBtn");
            App.game.guiMgr.UnRegisterEvent("Jingling_LeftArrow");
            App.game.guiMgr.UnRegisterEvent("Jingling_RightArrow");
            App.game.guiMgr.UnRegisterEvent("jingling_Reward");
            App.game.guiMgr.UnRegisterEvent("Jingling_Skill");
            App.game.guiMgr.UnRegisterEvent("Jingling_Tun");
            App.game.guiMgr.UnRegisterEvent("Jingling_LevelUpPlayOver");
        }
        /// <summary>
        /// Ignores both arguments and rewrites the coin and blue diamond labels from local user
        /// data.
        /// </summary>
        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            Jingling.Instance.coinlabel.text = CommonTools.NumberFormat(App.game.localUserData.Coin);
            Jingling.Instance.diamondlabel.text = App.game.localUserData.Diaminds_Blue.ToString();
        }
        /// <summary>
        /// Shows what the next upgrade of a group costs. groupid must be a key of mTemplateGroups,
        /// because the unboxing cast needs a stored max level.
        /// </summary>
        public void UpdateGroup(int groupid)
        {
            int lev = 0;
            if (mUpgradeMap.ContainsKey(groupid))
            {
                lev = mUpgradeMap[groupid];
            }
            // At or above the table's highest level for this group, the cost widget is hidden by
            // zero scale and the max hint shown instead.
            if (lev >= (int)mTemplateGroups[groupid])
            {
                Jingling.Instance.canEvolution.transform.localScale = Vector3.zero;
                Jingling.Instance.maxHintLab.transform.localScale = Vector3.one;
                return;
            }

            Jingling.Instance.canEvolution.transform.localScale = Vector3.one;
            Jingling.Instance.maxHintLab.transform.localScale = Vector3.zero;
            // Cost row for (groupid, level + 1); only the first match is used, and with none the
            // method stops after toggling the widgets.
            List<s_jingling_yangcheng_info.s_jingling_yangcheng_info_data> datas = s_jingling_yangcheng_info.GetDataByQuery(new string[] { "groupId", "level" }, new string[] { "==", "==" }, new string[] { groupid.ToString(), (lev + 1).ToString() });
            if (datas.Count <= 0) return;
            s_jingling_yangcheng_info.s_jingling_yangcheng_info_data evolutionData = datas[0];
            // The three lists are index-aligned: entry i of text is the resource type, of item the
            // id, of value the required amount. item and value need at least as many entries as
            // text.
            string[] resesT = evolutionData.text.Split(',');
            string[] resesI = evolutionData.item.Split(',');
            string[] resesN = evolutionData.value.Split(',');
            int quality = 1;
            int curnum = 0;
            int restype = 0;
            int resid = 0;
            // Reset before the loop so the tooltip lists and the enough-flag describe only this
            // level.
            evolutionResesL.Clear();
            evolutionResType.Clear();
            enoughEvolutionRes = true;
            Jingling.ResInfo[] resInfos = new Jingling.ResInfo[resesT.Length];
            int resayindex = 0;
            for (int i = 0; i < resesT.Length; i++)
            {
                resid = int.Parse(resesI[i]);
                restype = int.Parse(resesT[i]);
                evolutionResesL.Add(resid);
                evolutionResType.Add(restype);
                quality = 1;
                resInfos[i] = new Jingling.ResInfo();
                resInfos[i].icon = CommonTools.GetPackageResIconName(restype, resid);
                // Item resources take their background quality from the item table; all other
                // types keep quality 1.
                if (restype == (int)PackageResType.PackageResType_Item)
                {
                    quality = s_item_info.GetDataById(resid).quality;
                }
                // The user resource with id 2 is checked against Coin and labelled with the
                // required amount only. Every other resource shows "have/need", e.g. 2 held
                // against 5 required gives a red "2/5" and clears the flag.
                if (restype == (int)PackageResType.PackageResType_User && resid == 2)
                {
                    if (App.game.localUserData.Coin >= int.Parse(resesN[i]))
                    {
                        resInfos[i].lable = CommonTools.NumberFormat(int.Parse(resesN[i]));
                    }
                    else
                    {
                        enoughEvolutionRes = false;
                        resInfos[i].lable = CommonTools.multiLanguageColor_red + CommonTools.NumberFormat(int.Parse(resesN[i])) + CommonTools.multiLanguageColor_end;
                    }
                    resInfos[i].iconbg = CommonTools.GetItemQualityBg(1);
                }
                else
                {
                    curnum = CommonTools.GetResNumByType(restype, resid);
                    if (curnum >= int.Parse(resesN[i]))
                    {
                        resInfos[i].lable = curnum.ToString() + "/" + resesN[i];
                    }
                    else
                    {
                        enoughEvolutionRes = false;
                        resInfos[i].lable = CommonTools.multiLanguageColor_red + curnum.ToString() + "/" + resesN[i] + CommonTools.multiLanguageColor_end;
                    }
                    resInfos[i].iconbg = CommonTools.GetItemQualityBg(quality);
                }
                resayindex++;
            }
            if (null == Jingling.Instance) {
                return;
            }
            // The evolution button's Tag holds the group id as text; Jingling_Evolution parses its
            // message as a group id.
            Jingling.Instance.SetResInfo(resInfos);
            Jingling.Instance.CanDevour(enoughEvolutionRes);
            Jingling.Instance.evolution.GetComponent<NGUIButtonEvent>().Tag = groupid.ToString();
        }
        /// <summary>
        /// Probes ids 1 to the table's row count, skips missing rows and gives each found id the
        /// next index 0, 1, 2, …; Add needs new keys, so this runs once per frame instance.
        /// </summary>
        public void InitJinglingInfo()
        {

            int datacount = s_jingling_info.GetDataCount();
            int arrayindex = 0;
            for (int i = 1; i <= datacount; i++)
            {
                s_jingling_info.s_jingling_info_data jingdata = s_jingling_info.GetDataById(i);
                if (null == jingdata) continue;
                mTemplateIdMap.Add(arrayindex++,jingdata.id);
            }

            Jingling.Instance.wingTagItems.CreateItems(datacount);
        }

        /// <summary>
        /// Background sprite name built by appending the number to a fixed prefix; callers pass a
        /// level from mUpgradeMap, e.g. 2 gives "cwjh_bk_cheng02".
        /// </summary>
        private string getUpgradeBg(int groupid)
        {
            return "cwjh_bk_cheng0" + groupid.ToString();
        }
        /// <summary>
        /// The first pass keeps each groupId's highest level, e.g. rows (g1,1), (g1,3), (g1,2)
        /// leave 3. The second pass adds one drag item per group with the icon of its max-level row
        /// and sets the upgrade background for groups that have a server level.
        /// </summary>
        public void InitUpgradeInfo()
        {
            int datacount = s_jingling_yangcheng_info.GetDataCount();
            for(int i = 1;i<=datacount;i++)
            {
                s_jingling_yangcheng_info.s_jingling_yangcheng_info_data data = s_jingling_yangcheng_info.GetDataById(i);
                if (null == data)
                {
                    Debuger.Log("error for init upgradeInfo " + i);
                    continue;
                }
                // Skips rows whose level does not exceed the level already stored for that group.
                if (mTemplateGroups.ContainsKey(data.groupId) &&(int)mTemplateGroups[data.groupId]>=data.level)
                {
                    continue;
                }
                mTemplateGroups[data.groupId] = data.level;
            }
            foreach(int groupid in mTemplateGroups.Keys)
            {

            List<s_jingling_yangcheng_info.s_jingling_yangcheng_info_data> datas = s_jingling_yangcheng_info.GetDataByQuery(new string[] { "groupId", "level" }, new string[] { "==", "==" }, new string[] { groupid.ToString(), mTemplateGroups[groupid].ToString() });
            if (datas.Count <= 0) continue;
            s_jingling_yangcheng_info.s_jingling_yangcheng_info_data data = datas[0];
            
            JinglingDrag.Instance.AddItem(groupid, data.icon);
            if (mUpgradeMap.ContainsKey(groupid))
            {
                JinglingDrag.Instance.UpdateGroupPic(groupid, getUpgradeBg(mUpgradeMap[groupid]));
            }
            }

            JinglingDrag.Instance.mMoveSpeed = 5f;

            JinglingDrag.Instance.SelectGroup(10,true);
            
        }

        /// <summary>
        /// Linear search for the skill entry whose career skill matches; returns its shuliang id or
        /// -1.
        /// </summary>
        public int getIdInJinglingShuliangTable(int skillid)
        {
            foreach(int id in mTemplateSkillIdMap.Keys)
            {
                if(mTemplateSkillIdMap[id].skillid == skillid)
                {
                    return id;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Fills mTemplateSkillIdMap from shuliang rows, choosing skill1 to skill4 for careers 1 to
        /// 4; any other career leaves skillid at 0. Entries are assigned by id, so a repeated call
        /// overwrites them.
        /// </summary>
        public void InitSkill()
        {
            int datacount = s_jingling_shuliang_info.GetDataCount();

            Debuger.LogError("the jingneng shuliang count is " + datacount.ToString());
            for(int i = 1;i<=datacount;i++ )
            {
                s_jingling_shuliang_info.s_jingling_shuliang_info_data data = s_jingling_shuliang_info.GetDataById(i);
                if(null == data)
                {
                    continue;
                }

                JinglingSkillInfo info = new JinglingSkillInfo();
                info.multilangid = data.describe;
                info.rewardtype = data.type;
                info.rewardparam = data.number;
                info.id = data.id;
                // Career picks which of the four skill columns this entry uses.
                switch(App.game.localUserData.Career)
                {
                    case 1:
                        {
                            info.skillid = data.skill1;
                            break;
                        }
                    case 2:
                        {
                            info.skillid = data.skill2;
                            break;
                        }
                    case 3:
                        {
                            info.skillid = data.skill3;
                            break;
                        }
                    case 4:
                        {
                            info.skillid = data.skill4;
                            break;
                        }
                    default:
                        break;
                }

                Debuger.LogError("mTemplateSkillIdap add info " + info.id);
                mTemplateSkillIdMap[info.id] = info;
            }


            
        }

        /// <summary>
        /// Reports status 1 with that skill's icon as soon as an entry matches the selected skill,
        /// and stops there. Otherwise it reports 3 if any entry's threshold is met, else 2, both
        /// with an empty icon.
        /// </summary>
        public void UpdateSkillButton()
        {
            int buttonstatus = 2;
            foreach (int id in mTemplateSkillIdMap.Keys)
            {
                JinglingSkillInfo info = mTemplateSkillIdMap[id];
                if (info.isHasConfig())
                {
                    buttonstatus = 1;
                    Jingling.Instance.SetSkillSwitchPic(buttonstatus, info.SkillIcon());
                    return;
                }

                if(info.isCanConfig())
                {
                    buttonstatus = 3;
                }
                
            }
            Jingling.Instance.SetSkillSwitchPic(buttonstatus, string.Empty);
        }

        

        /// <summary>
        /// Order matters: the maps, role stats and mHunjiId are set first because InitSkill,
        /// UpdateSkillButton and GetCanGainJinglinID read them. InitJinglingInfo must fill
        /// mTemplateIdMap before CurrentJinglingID is used.
        /// </summary>
        public void Init(pet.SpritePageResponse dataMsg)
        {
            for (int i = 0; i < dataMsg.open_sprites.Count; i++)
            {
                mOpenMap[dataMsg.open_sprites[i]] = 0;
            }

            for(int i = 0;i<dataMsg.groups.Count;i++)
            {
                mUpgradeMap[dataMsg.groups[i].group_id] = dataMsg.groups[i].level;
            }
            this.mRolePower = dataMsg.role_power_combat;
            this.mRoleVip = dataMsg.vip;
            this.mLv = dataMsg.level;

            // Adds lights under the view's model node.
            CommonTools.CreateLights(Jingling.Instance.Model);
            
            
            App.game.localUserData.mHunjiId = dataMsg.select_skill_id;
            InitSkill();
            UpdateSkillButton();

            InitJinglingInfo();
            InitUpgradeInfo();
            Jingling.Instance.coinlabel.text = CommonTools.NumberFormat(App.game.localUserData.Coin);
            Jingling.Instance.diamondlabel.text = App.game.localUserData.Diaminds_Blue.ToString();
            Jingling.Instance.level.text = mLv.ToString();
            Jingling.Instance.mainpower.text = dataMsg.power_combat.ToString();
            SetProps(mLv);

            // Preference order: an unopened entry whose condition is met now, else the followed
            // entry, else mCurrentIndex keeps its current value.
            int canGainJinglin = GetCanGainJinglinID();
            if(null != s_jingling_info.GetDataById(canGainJinglin))
            {
                CurrentJinglingID = canGainJinglin;
            }
            else if(null != s_jingling_info.GetDataById(mFollowId))
            {
                CurrentJinglingID = mFollowId;
            }
            UpdateJingling();
        }
        /// <summary>
        /// Zeroes all ten slots first, so properties missing from the level's row show 0, then maps
        /// each property id to a fixed slot. E.g. ids for hp and armor with nums "120,30" set slot
        /// 0 to 120 and slot 2 to 30. Unknown ids are ignored, and properties_num needs at least as
        /// many entries as propertiesId.
        /// </summary>
        public void SetProps(int jinglinglevel)
        {
            Jingling.Instance.level.text = jinglinglevel.ToString();
            for(int i = 0;i<10;i++)
            {
                Jingling.Instance.SetProp(i, 0);
            }

            s_jingling_shuxing_info.s_jingling_shuxing_info_data data = s_jingling_shuxing_info.GetDataById(jinglinglevel);
            if(null != data && !string.IsNullOrEmpty(data.propertiesId))
            {
                string[] propids = data.propertiesId.Split(',');
                string[] proparams = data.properties_num.Split(',');

                for(int i = 0;i<propids.Length;i++)
                {
                    int parma = int.Parse(proparams[i]);
                    PropE tmp = (PropE)(int.Parse(propids[i]));
                    switch(tmp)
                    {
                        case PropE.hp:
                            {
                                Jingling.Instance.SetProp(0, parma);
                                break;
                            }
                        case PropE.damage:
                            {
                                Jingling.Instance.SetProp(1, parma);
                                break;
                            }
                        case PropE.armor:
                            {
                                Jingling.Instance.SetProp(2, parma);
                                break;
                            }
                        case PropE.hit:
                            {
                                Jingling.Instance.SetProp(3, parma);
                                break;
                            }
                        case PropE.dodge:
                            {
                                Jingling.Instance.SetProp(4, parma);
                                break;
                            }
                        case PropE.strike:
                            {
                                Jingling.Instance.SetProp(5, parma);
                                break;
                            }
                        case PropE.resilence:
                            {
                                Jingling.Instance.SetProp(6, parma);
                                break;
                            }
                        case PropE.criticalDamage:
                            {
                                Jingling.Instance.SetProp(7, parma);
                                break;
                            }
                        case PropE.AddDamage:
                            {
                                Jingling.Instance.SetProp(8, parma);
                                break;
                            }
                        case PropE.defenceDamage:
                            {
                                Jingling.Instance.SetProp(9, parma);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// A live frame gets only stats, power, props and the current entry refreshed, with no map
        /// rebuild. Otherwise the frame is registered and shown, and Init then runs on Instance,
        /// which must be set by then.
        /// </summary>
        public static void Open(pet.SpritePageResponse dataMsg)
        {
            if (Instance != null)
            {
                Instance.mRolePower = dataMsg.role_power_combat;
                Instance.mRoleVip = dataMsg.vip;
                Instance.mLv = dataMsg.level;
                Jingling.Instance.mainpower.text = dataMsg.power_combat.ToString();
                Instance.SetProps(dataMsg.level);
                Debuger.LogError("main power " + dataMsg.power_combat.ToString());
                Instance.UpdateJingling();
            }
            else
            {
                Register();
                App.game.guiMgr.ShowFrame("Jingling", false);
                Instance.Init(dataMsg);
            }
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Counts down the delay that ShowModel started and, once it runs out, scales a model still
        /// at zero scale up to 100.
        /// </summary>
        public override void Update()
        {
            base.Update();
            mDelayShowModeTime -= Time.deltaTime;
            if (charactor != null && charactor.baseModel.transform.localScale == Vector3.zero && mDelayShowModeTime <= 0)
            {
                charactor.baseModel.transform.localScale = Vector3.one * 100;
            }
        }

        /// <summary>
        /// Group id to the highest level in the yangcheng table, sorted by key; values are boxed
        /// ints, hence the casts where they are read.
        /// </summary>
        SortedList mTemplateGroups = new SortedList();
        /// <summary>
        /// Display index (0-based, consecutive) to template id; arrow navigation and tag selection
        /// run on these indexes.
        /// </summary>
        Dictionary<int, int> mTemplateIdMap = new Dictionary<int, int>();
        /// <summary>
        /// Shuliang id to the career-resolved skill entry.
        /// </summary>
        Dictionary<int, JinglingSkillInfo> mTemplateSkillIdMap = new Dictionary<int, JinglingSkillInfo>();
        /// <summary>
        /// Returns the first unopened template, in the map's enumeration, whose condition is met:
        /// Level against mLv, Exchange against blue diamonds, RolePower against mRolePower, Vip
        /// against mRoleVip. Other types never qualify; with no match it returns -1.
        /// </summary>
        public int GetCanGainJinglinID()
        {
            foreach (int index in mTemplateIdMap.Keys)
            {
                s_jingling_info.s_jingling_info_data data = s_jingling_info.GetDataById(mTemplateIdMap[index]);
                if (null != data)
                {
                    if (mOpenMap.ContainsKey(data.id))
                    {
                        continue;
                    }
                    switch (data.type)
                    {
                        case (int)JinglingType.Level:
                            {
                                if (mLv >= data.value)
                                {
                                    return data.id;
                                }
                                break;
                            }
                        case (int)JinglingType.Exchange:
                            {
                                if (App.game.localUserData.Diaminds_Blue >= data.value)
                                {
                                    return data.id;
                                }
                                break;
                            }
                        case (int)JinglingType.RolePower:
                            {
                                if (mRolePower >= data.value)
                                {
                                    return data.id;
                                }
                                break;
                            }
                        case (int)JinglingType.Vip:
                            {
                                if (mRoleVip >= data.value)
                                {
                                    return data.id;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Highlights the tag item at the wrapped index, shows the name and model, then either the
        /// follow state for opened entries or the unlock condition. E.g. a Level entry needing 30
        /// at level 25 shows "25/30" with false as its met flag.
        /// </summary>
        public void UpdateJingling()
        {
            int id = CurrentJinglingID;
            WingTagItem wingTagItem = null;
            for (int i = 0; i < mTemplateIdMap.Count; i++)
            {
                wingTagItem = Jingling.Instance.wingTagItems.GetTagItem(i);
                if (null != wingTagItem)
                {
                    wingTagItem.SetIsSel((i == mCurrentIndex % mTemplateIdMap.Count));
                }
            }

            s_jingling_info.s_jingling_info_data data = s_jingling_info.GetDataById(id) as s_jingling_info.s_jingling_info_data;
            if (data != null)
            {
                Jingling.Instance.nickname.text = App.game.multiLangMgr.GetText(data.name);
                Vector3 offset = Vector3.zero;
                // Fixed per-template offsets added to the base model position in ShowModel.
                if (data.id == 4)
                {
                    offset += new Vector3(5, 20, 0);
                }
                else if (data.id == 1 || data.id == 3)
                {
                    offset += new Vector3(5, -30, 0);
                }
                ShowModel(data.model, offset);
                // Opened entries show only the follow toggle, so the condition display below is
                // skipped.
                if (mOpenMap.ContainsKey(id))
                {
                    Jingling.Instance.DisplayFollow(mFollowId == id);
                    return;
                }
                switch (data.type)
                {
                    case (int)JinglingType.Default:
                        {
                            Jingling.Instance.SetGetInfo(App.game.multiLangMgr.GetText(data.text), false);
                            break;
                        }
                    case (int)JinglingType.Level:
                        {
                            Jingling.Instance.SetGetInfo(App.game.multiLangMgr.GetText(data.text, new string[] {mLv.ToString() + "/" + data.value.ToString()}), (mLv >= data.value));
                            break;
                        }
                    case (int)JinglingType.Exchange:
                        {
                            Jingling.Instance.SetPayInfo(data.value.ToString(), (App.game.localUserData.Diaminds_Blue >= data.value));
                            break;
                        }
                    case (int)JinglingType.Last:
                        {
                            Jingling.Instance.SetGetInfo(App.game.multiLangMgr.GetText(data.text, new string[] { "999/" + data.value.ToString() }), (0 >= data.value));
                            break;
                        }
                    case (int)JinglingType.RolePower:
                        {
                            Jingling.Instance.SetGetInfo(App.game.multiLangMgr.GetText(data.text, new string[] { mRolePower.ToString() + "/" + data.value.ToString() }), (mRolePower >= data.value));
                            break;
                        }
                    case (int)JinglingType.Vip:
                        {
                            Jingling.Instance.SetGetInfo(App.game.multiLangMgr.GetText(data.text, new string[] { mRoleVip.ToString()+"/"+data.value.ToString() }), (mRoleVip >= data.value));
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Refreshes the local player's sprite through ObjectFact, then closes and unregisters the
        /// frame.
        /// </summary>
        public void Jingling_Close()
        {
            ObjectFact.SetSprite(App.game.localUserData.UserID);
            App.game.guiMgr.CloseFrame("Jingling");
            UnRegister();
        }
        /// <summary>
        /// msg is the resource slot index; the slot must exist in the lists from the last
        /// UpdateGroup, and an id of 0 shows no tooltip.
        /// </summary>
        void Jingling_Res(string msg)
        {
            Debuger.LogError("click Jingling_Res " + msg);
            int index = int.Parse(msg);
            if (evolutionResesL[index] != 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(evolutionResesL[index], Jingling.Instance.resList[index].transform.position,evolutionResType[index]);
            }
        }

        /// <summary>
        /// Returns while the skill frame is already open. Otherwise it adds one item per skill
        /// entry: status Config when selected, Select when its threshold is met, else Cant.
        /// </summary>
        void Jingling_Skill(string msg)
        {
            Debuger.Log("click Jingling_Skill " + msg);
            if (JinglingSkillFrame.Instance != null)
            {
                return;
            }
            JinglingSkillFrame.Register();
            App.game.guiMgr.ShowFrame("JinglingSkill", false);
            foreach (int id in mTemplateSkillIdMap.Keys)
            {
                JinglingSkillInfo info = mTemplateSkillIdMap[id];
                Debuger.LogError(" infobegin " + info.skillid + " is can config " + (info.isCanConfig()? "true":"false"));
                JinglingSkill.Instance.AddSigeItem(info.skillid, 
                    App.game.multiLangMgr.GetText(info.multilangid, new string[] { info.rewardparam.ToString() }),
                    info.SkillDesc(),
                    (info.isHasConfig() ? (int)SkillButtonStatus.Config : info.isCanConfig() ? (int)SkillButtonStatus.Select : (int)SkillButtonStatus.Cant),
                    (info.isHasConfig() || info.isCanConfig()) ? info.SkillIcon() : info.SkillIcon() + "_cool"
                    );
                Debuger.LogError(" infoend " + info.skillid);
            }
        }
        /// <summary>
        /// msg is a group id; redraws that group's next-level cost.
        /// </summary>
        void Jingling_Tun(string msg)
        {
            Debuger.Log("click Jingling_Tun " + msg);
            this.UpdateGroup(int.Parse(msg));
        }
        /// <summary>
        /// Requests the reward for the entry currently on screen.
        /// </summary>
        void jingling_Reward(string msg)
        {
            Debuger.Log("click jingling_Reward " + msg);
            MsgPet.SendSpriteReward(CurrentJinglingID);
        }
        /// <summary>
        /// Marks the entry on screen as opened and redraws, so the condition display becomes the
        /// follow toggle.
        /// </summary>
        public void RewardSuccess()
        {
            mOpenMap[CurrentJinglingID] = 0;
            UpdateJingling();
        }
        /// <summary>
        /// Stores the parsed group for DevourSuccess; a message that fails to parse sends nothing,
        /// but TryParse still sets the field to 0.
        /// </summary>
        void Jingling_Evolution(string msg)
        {
            if (int.TryParse(msg, out mCurrentGroupID))
            {
                MsgPet.SendSpriteDevour(mCurrentGroupID);
            }
        }
        /// <summary>
        /// Bumps the stored group's level, where a missing key becomes 1, then redraws the cost,
        /// background and upgrade effect; e.g. level 2 becomes 3 and the background name ends in
        /// "03".
        /// </summary>
        public void DevourSuccess()
        {
            if(mUpgradeMap.ContainsKey(mCurrentGroupID))
            {
                mUpgradeMap[mCurrentGroupID]++;
            }
            else
            {
                mUpgradeMap[mCurrentGroupID] = 1;
            }
            UpdateGroup(mCurrentGroupID);
            JinglingDrag.Instance.UpdateGroupPic(mCurrentGroupID, this.getUpgradeBg(mUpgradeMap[mCurrentGroupID]));
            Jingling.Instance.PlayUpgradeEffect(mUpgradeMap[mCurrentGroupID]);
        }
        /// <summary>
        /// When the upgrade effect finishes, requests the sprite page again.
        /// </summary>
        public void Jingling_LevelUpPlayOver(string msg)
        {
            Debuger.LogError("Jingling_LevelUpPlayOver");
            MsgPet.SendSpritePage();
        }
        /// <summary>
        /// Sends the opposite of the check mark's visible state as the wanted follow flag.
        /// </summary>
        void Jingling_FollowBtn(string msg)
        {
            Debuger.Log("Jingling_FollowBtn");
            MsgPet.SendSpriteFollow(CurrentJinglingID, !Jingling.Instance.followCheck.gameObject.activeSelf);
        }
        /// <summary>
        /// Follow state as shown by the check mark, not read from server data.
        /// </summary>
        public bool isFollow
        {
            get { return Jingling.Instance.followCheck.gameObject.activeSelf; }
        }
        /// <summary>
        /// Reverse lookup of a template id; unknown ids, including -1, fall back to index 0.
        /// </summary>
        int GetIndex(int Value)
        {
            foreach (int index in mTemplateIdMap.Keys)
            {
                if(mTemplateIdMap[index] == Value)
                {
                    return index;
                }
            }
            return 0;
        }
        /// <summary>
        /// The getter wraps mCurrentIndex by the map size, so it needs at least one template; the
        /// setter stores the index found by GetIndex.
        /// </summary>
        public int CurrentJinglingID
        {
            get {
                return mTemplateIdMap[mCurrentIndex % mTemplateIdMap.Count]; 
            }

            set { mCurrentIndex = GetIndex(value); }
        }

        /// <summary>
        /// Wraps both ways: with 5 templates and index 4, next is index 0; at index 0, previous is
        /// (5 + 0 - 1) % 5 = 4.
        /// </summary>
        public int NextJinglingID
        {
            get { return mTemplateIdMap[(mCurrentIndex + 1) % mTemplateIdMap.Count]; }
        }
        public int PreJinglingID
        {
            get { return mTemplateIdMap[(mTemplateIdMap.Count + mCurrentIndex - 1) % mTemplateIdMap.Count]; }
        }
        /// <summary>
        /// Flips the check mark first, and isFollow below reads that new state. It removes the
        /// player object keyed by the bitwise complement of the user id, then sets or clears the
        /// local follow PetInfo under that same complemented id and shows a tip naming the entry.
        /// </summary>
        public void FollowSuccess()
        {
            Jingling.Instance.followCheck.gameObject.SetActive(!Jingling.Instance.followCheck.gameObject.activeSelf);
            ObjectContainer.RemovePlayerObject(~App.game.localUserData.UserID);
            s_jingling_info.s_jingling_info_data data = s_jingling_info.GetDataById(CurrentJinglingID);
            if (data == null)
            {
                Debuger.Log("error for get follow response ");
                return;
            }
            if (isFollow)
            {
                string text = App.game.multiLangMgr.GetText("hint_pet_follow", new string[] { App.game.multiLangMgr.GetText(data.name) });
                ObtainTipsFrame.AddStringTip(text);
                App.game.localUserData.actorData.followSprite = new PetInfo(~App.game.localUserData.UserID, CurrentJinglingID, 1, 1, 1);
            }
            else
            {
                string text = App.game.multiLangMgr.GetText("hint_pet_follow_cancel", new string[] { App.game.multiLangMgr.GetText(data.name) });
                ObtainTipsFrame.AddStringTip(text);
                App.game.localUserData.actorData.followSprite = null;
            }
        }
        void Jingling_LeftArrow(string msg)
        {
            CurrentJinglingID = PreJinglingID;
            UpdateJingling();
        }
        public void Jingling_RightArrow(string msg)
        {
            CurrentJinglingID = NextJinglingID;
            UpdateJingling();
        }

        /// <summary>
        /// Rotates the model about Y by the horizontal drag delta, keeping X and Z rotation at
        /// zero.
        /// </summary>
        private void ModelControl(Vector2 delta)
        {
            if (charactor != null)
            {
                float newY = charactor.baseModel.transform.eulerAngles.y - delta.x;
                charactor.baseModel.transform.eulerAngles = new Vector3(0, newY, 0);
            }
            return;
        }

        /// <summary>
        /// Model on display; ShowModel replaces it and UnRegisteEvents destroys it.
        /// </summary>
        public Model charactor;
        /// <summary>
        /// Seconds left before Update reveals a newly shown model.
        /// </summary>
        private float mDelayShowModeTime = 0.1f;
        /// <summary>
        /// Destroys the previous model, then creates the new one with a looping "breath" animation
        /// and a fixed shader. It places the model under the view's Model node at (offset.x,
        /// offset.y - 100, offset.z + 380), facing 180°, at zero scale, so Update reveals it after
        /// 0.1 s.
        /// </summary>
        public void ShowModel(string modelname, Vector3 offset)
        {
            if (charactor != null)
            {
                charactor.DestroyModel();
                charactor = null;
            }

            charactor = ModelFact.CreateSingleModel(modelname);

            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            SkinnedMeshRenderer[] render = charactor.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < render.Length; i++)
            {
                // Renderer.material makes a per-renderer material instance, so the shader change
                // leaves the shared material untouched.
                render[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            GUIModel guiModel = Jingling.Instance.Model.GetComponent<GUIModel>();
            if (null != guiModel)
            {
                guiModel.UpCount = 0;
            }
            int guilayer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = guilayer;
            // The true argument includes inactive children, so hidden parts also move to the GUI
            // layer.
            Transform[] path = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform go in path)
            {
                go.gameObject.layer = guilayer;
            }
            charactor.baseModel.transform.parent = Jingling.Instance.Model;
            charactor.baseModel.transform.localPosition = new Vector3(0 + offset.x, -100 + offset.y, 380+offset.z);
            charactor.baseModel.transform.localScale = Vector3.zero;
            charactor.baseModel.transform.eulerAngles = new Vector3(0, 180, 0);
            mDelayShowModeTime = 0.1f;
            // The effect model and all its children are moved to the GUI layer as well.
            Jingling.Instance.effectModel.UpCount = 0;
            Jingling.Instance.effectModel.gameObject.layer = guilayer;
            Transform[] list = Jingling.Instance.effectModel.gameObject.GetComponentsInChildren<Transform>(true);
            foreach (Transform go in list)
            {
                go.gameObject.layer = guilayer;
            }
        }

    }
}
