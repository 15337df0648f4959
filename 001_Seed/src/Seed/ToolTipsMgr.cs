/*
 * Turns an item, skill, attribute, plain-text or title id into tooltip data and opens the shared
 * "ToolTips" frame to show it. Each builder reads rows from static config tables and passes their
 * text keys through App.game.multiLangMgr to fill a ToolTipsUIInfo record. It then calls
 * ToolTipsFrame.Register and, only if ToolTipsFrame.Instance exists, shows the frame and hands the
 * record to the matching ToolTips.Instance method. Most public entry points return at once when a
 * "ToolTips" frame is already present, so an open tip is not replaced. Overloads without a
 * position forward a fixed default Vector3 to the positioned version.
 */
using UnityEngine;

namespace Seed
{
    internal class ToolTipsMgr
    {
        /// <summary>
        /// Sources of an item tip. None is an item held in no bag (a pass shop good): it is tipped as
        /// an item of the item bag.
        /// </summary>
        public enum enum_item_source
        {
            None = (int)ItemBagType.ITEM,
        }

        /// <summary>
        /// Null until Instance is first read, and null again after DestoryToolTips, so the next
        /// read builds a new manager.
        /// </summary>
        private static ToolTipsMgr instance = null;

        public static ToolTipsMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ToolTipsMgr();
                }
                return instance;
            }
        }

        public static void DestoryToolTips()
        {
            instance = null;
        }

        /// <summary>
        /// Shows tips only for ids above zero held in the item bag or the team bag. Other bag
        /// types, non-positive ids and an already open tip end the call with nothing shown. The
        /// item row's bigtype then picks the layout.
        /// </summary>
        public void CreateItemTips(int itemId, Vector3 pos, int itemType)
        {
            if (itemType != (int)ItemBagType.ITEM && itemType != (int)ItemBagType.TEAMBAG)
                return;
            if (itemId <= 0)
                return;

            if (App.game.guiMgr.getFrame("ToolTips") != null)
            {
                return;
            }

            s_item_info.s_item_info_data infoData = s_item_info.GetDataById(itemId);

            // Equipment and relics get the equipment layout, with career or pet text and attribute
            // lists.
            if (infoData.bigtype == (int)BaseItemData.kind.EQUIPMENT || 
                infoData.bigtype == (int)BaseItemData.kind.RELIC)
            {
                CreateEquip(itemId, pos);
            }
            else if (infoData.bigtype == (int)BaseItemData.kind.COMPOUND)
            {
                // A compound is shown as the item it produces: its id is looked up as an
                // ingredient, and the equipment tip is built for the result.
                CreateEquip(GetCompoundItemId(itemId), pos);
            }
            else
            {
                CreateItem(itemId, pos);
            }
        }

        /// <summary>
        /// Scans compound rows by id from 1 to the table count, splitting each frontid on commas,
        /// and returns the queenid of the first row that lists the id. Example: a row with frontid
        /// "101,102" matches id 102. Each entry checked must parse as an int, or int.Parse throws
        /// FormatException. With no match it logs and returns 0.
        /// </summary>
        private int GetCompoundItemId(int id)
        {
            for (int i = 1; i <= s_compound_info.GetDataCount(); i++)
            {
                string[] front = s_compound_info.GetDataById(i).frontid.Split(','); 
                for (int j = 0; j < front.Length; j++)
                {
                    if (int.Parse(front[j]) == id)
                    {
                        return s_compound_info.GetDataById(i).queenid;
                    }
                }
            }
            Debuger.Log("cant find queenid in compoundXml by frontid");
            return 0;
        }

        public void CreateItemTips(int itemId, int type)
        {
            CreateItemTips(itemId, new Vector3(99999.0f, 99999.0f, 0.0f), type);
        }

        /// <summary>
        /// Builds the plain item layout: describe2 fills the type line, describe1 and describe3
        /// fill the two description lines, and requireLevel is shown as text.
        /// </summary>
        private void CreateItem(int itemId, Vector3 pos)
        {   
            s_item_info.s_item_info_data infoData = s_item_info.GetDataById(itemId);

            ToolTipsUIInfo.ItemTipsInfo info = new ToolTipsUIInfo.ItemTipsInfo();

            info.name = App.game.multiLangMgr.GetText(infoData.name);
            info.titleName = GetItemQualityTitle(infoData.quality);
            info.type = App.game.multiLangMgr.GetText(infoData.describe2);
            info.lv = infoData.requireLevel.ToString();
            info.describe1 = App.game.multiLangMgr.GetText(infoData.describe1);
            info.describe2 = App.game.multiLangMgr.GetText(infoData.describe3);

            // Register comes before the Instance check; if Instance is still null after it,
            // nothing is shown.
            ToolTipsFrame.Register();
            if (ToolTipsFrame.Instance != null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateItem(info, pos);
            }
        }
        /// <summary>
        /// Maps quality to a tooltip background sprite name: 2 to 6 give green, blue, purple,
        /// orange and yellow, while 0, 1 and any other value give an empty string. Example: quality
        /// 4 returns "tooltips_bg_purple".
        /// </summary>
        private string GetItemQualityTitle(int q)
        {
            string str = string.Empty;
            switch (q)
            {
                case 0:
                    str = string.Empty;
                    break;
                case 1:
                    str = string.Empty;
                    break;
                case 2:
                    str = "tooltips_bg_green";
                    break;
                case 3:
                    str = "tooltips_bg_blue";
                    break;
                case 4:
                    str = "tooltips_bg_purple";
                    break;
                case 5:
                    str = "tooltips_bg_orange";
                    break;
                case 6:
                    str = "tooltips_bg_yellow";
           
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Builds the equipment layout from the item row. Bigtypes other than equipment and relic
        /// leave job unset but still get level, type, attribute lists and description.
        /// </summary>
        private void CreateEquip(int eqId, Vector3 pos)
        {
            s_item_info.s_item_info_data infoData = s_item_info.GetDataById(eqId);

            ToolTipsUIInfo.EquipTipsInfo info = new ToolTipsUIInfo.EquipTipsInfo();
            info.name = App.game.multiLangMgr.GetText(infoData.name);
            info.titleName = GetItemQualityTitle(infoData.quality);
            // Weapons show the required career. Career 1 is compared as a literal and the others
            // through PlayerCareer; a value matching none leaves job unset. Equipment shows the "pet"
            // text instead.
            if (infoData.bigtype == (int)BaseItemData.kind.EQUIPMENT)
            {
                if (infoData.requireCareer == 1)
                {
                    info.job = App.game.multiLangMgr.GetText("career_1");
                }
                else if (infoData.requireCareer == PlayerCareer.YUTU)
                {
                    info.job = App.game.multiLangMgr.GetText("career_4");
                }
                else if (infoData.requireCareer == PlayerCareer.YAOHU)
                {
                    info.job = App.game.multiLangMgr.GetText("career_2");
                }
                else if (infoData.requireCareer == PlayerCareer.KUANGNIU)
                {
                    info.job = App.game.multiLangMgr.GetText("career_3");
                }
            }
            else if (infoData.bigtype == (int)BaseItemData.kind.RELIC)
            {
                info.job = App.game.multiLangMgr.GetText("pet");
            }
            info.type = App.game.multiLangMgr.GetText(infoData.describe2);
            info.lv = infoData.requireLevel.ToString();
            if (!string.IsNullOrEmpty(infoData.properties))
            {
                // properties and propertiesValue are parallel comma lists: the j-th id names the
                // attribute and the j-th value is printed after it. Example: "3,7" with "120,45"
                // yields the translated name of 3 followed by " : 120", and that of 7 followed by
                // " : 45". Each id must parse as an int, and the value list needs at least as many
                // entries as the id list, or the indexing throws.
                for (int j = 0; j < infoData.properties.Split(',').Length; j++)
                {
                    string attributeText = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(infoData.properties.Split(',')[j])).name) + " : " + infoData.propertiesValue.Split(',')[j].ToString();
                    info.baseAttributeList.Add(attributeText);
                }   
            }

            if (!string.IsNullOrEmpty(infoData.addProperties))
            {
                // Extra attributes use the same pairing over addProperties and addPropertiesValue
                // and go to a separate list.
                for (int k = 0; k < infoData.addProperties.Split(',').Length; k++)
                {
                    string attributeText = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(infoData.addProperties.Split(',')[k])).name) + " : " + infoData.addPropertiesValue.Split(',')[k].ToString();
                    info.addAttributeList.Add(attributeText);
                }
            }
            info.describe = App.game.multiLangMgr.GetText(infoData.describe1);
            ToolTipsFrame.Register();
            if(ToolTipsFrame.Instance!=null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateEquip(info, pos);
            }
        }

        public void CreateSkillTips(int skillId, Vector3 pos)
        {
            if (App.game.guiMgr.getFrame("ToolTips") != null)
            {
                return;
            }
            ToolTipsUIInfo.skillTipsInfo info = new ToolTipsUIInfo.skillTipsInfo();
            ToolTipsFrame.Register();
            if (ToolTipsFrame.Instance != null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateSkill(info, pos);
            }
        }

        public void CreateSkillTips(int skillId)
        {
            CreateSkillTips(skillId, new Vector3(99999.0f, 999999.0f, 0.0f));
        }

        /// <summary>
        /// Takes every field ready-made from the caller and copies it into the record without
        /// lookup or translation.
        /// </summary>
        public void CreateSkillTips(string name, string type, string level, int cooldown, string curLevelDescribe, string nextLevelDescribe, string premise, Vector3 pos)
        {
            if (App.game.guiMgr.getFrame("ToolTips") != null)
            {
                return;
            }

            ToolTipsUIInfo.skillTipsInfo info = new ToolTipsUIInfo.skillTipsInfo();
            info.name = name;
            info.type = type;
            info.level = level;
            info.cooldown = cooldown;
            info.curLevelDescribe = curLevelDescribe;
            info.nextLevelDescribe = nextLevelDescribe;
            info.premise = premise;

            ToolTipsFrame.Register();
            if (ToolTipsFrame.Instance != null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateSkill(info, pos);
            }
        }

        public void CreateSkillTips(string name, string type, string level, int cooldown, string curLevelDescribe, string nextLevelDescribe, string premise)
        {
            CreateSkillTips(name, type, level, cooldown, curLevelDescribe, nextLevelDescribe, premise, new Vector3(99999.0f, 99999.0f, 0.0f));
        }

        /// <summary>
        /// Reads the attribute row's name and illustration keys, translates both, and shows them as
        /// a plain name-and-text tip.
        /// </summary>
        public void CreateAttributeTips(int attId, Vector3 pos)
        {
            if (App.game.guiMgr.getFrame("ToolTips") != null)
            {
                return;
            }

            string name = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(attId).name);
            string describe = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(attId).illustration);

            // CreateStringTips repeats the open-frame check, which has already passed by this
            // point.
            CreateStringTips(name, describe, pos);
        }

        public void CreateAttributeTips(int attId)
        {
            CreateAttributeTips(attId, new Vector3(99999.0f, 99999.0f, 0.0f));
        }

        /// <summary>
        /// Shows a caller-supplied name and description exactly as given.
        /// </summary>
        public void CreateStringTips(string name, string describe, Vector3 pos)
        {
            if (App.game.guiMgr.getFrame("ToolTips") != null)
            {
                return;
            }

            ToolTipsFrame.Register();
            if (ToolTipsFrame.Instance != null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateString(name, describe, pos);
            }
        }

        public void CreateStringTips(string name, string describe)
        {
            CreateStringTips(name, describe, new Vector3(99999.0f, 99999.0f, 0.0f));
        }

        /// <summary>
        /// Builds a title tip from a title row. It holds a remaining-time line when an expiry is
        /// set and still ahead, the describe3 text, and one line per title attribute.
        /// </summary>
        public void CreateTitleTips(int titleId, int disableTime, Vector3 pos)
        {
            s_title_info.s_title_info_data infoData = s_title_info.GetDataById(titleId);
            ToolTipsUIInfo.TitleTipsInfo info = new ToolTipsUIInfo.TitleTipsInfo();
            string titleTime = string.Empty;
            // A disableTime of 0 means no expiry and leaves the time line empty; an expiry that
            // has already passed also leaves it empty.
            if (disableTime != 0)
            {
                System.DateTime tmpDate = TimeMgr.FormatStamp(disableTime);
                if (App.game.timeMgr.NowEarlierThanIt(tmpDate))
                {
                    // The span is DtResult minus the expiry, and Abs drops its sign so days and
                    // hours show as plain counts. Example: a span of -2 days -5 hours yields "2"
                    // and "5" as the text arguments.
                    System.TimeSpan tmpTimeSpan = App.game.timeMgr.DtResult.Subtract(tmpDate);
                    titleTime = App.game.multiLangMgr.GetText(700429, Mathf.Abs(tmpTimeSpan.Days).ToString(), Mathf.Abs(tmpTimeSpan.Hours).ToString());
                }
            }
            info.time = titleTime;
            info.describe = App.game.multiLangMgr.GetText(infoData.describe3);
            // Pairs properties with propertiesValue as CreateEquip does, but without an empty
            // check. properties must hold at least one numeric id, since an empty string splits
            // into one empty entry that int.Parse rejects.
            for (int i = 0; i < infoData.properties.Split(',').Length; i++)
            {
                string attributeText = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(infoData.properties.Split(',')[i])).name) + " : " + infoData.propertiesValue.Split(',')[i];
                info.attributeList.Add(attributeText);
            }

            ToolTipsFrame.Register();
            if (ToolTipsFrame.Instance != null)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
                ToolTips.Instance.CreateTitle(info, pos);
            }
        }

        public void CreateTitleTips(int titleId, int disableTime)
        {
            CreateTitleTips(titleId, disableTime, new Vector3(99999.0f, 99999.0f, 0.0f));
        }
    }
}
