/*
 * Drives the treasure preview popup. It registers the "JPTreasureShow" frame, binds its button
 * messages, and fills the JPTreasureShow view from static config tables. Init picks one of three
 * layouts by type: a pet list, an equipment list, or grouped text descriptions. InitTicket lists
 * ticket expiries from a server response. Clicking a pet entry opens PetBagShow with that pet's
 * card, and clicking an equipment entry builds a multi-line attribute text and shows it as a tip.
 * The static Instance is set when events are registered and cleared when they are unregistered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
    class JPTreasureShowFrame : GUIFrame
    {
        /// <summary>
        /// Points at the live frame between RegisterEvents and UnRegisteEvents, and is null at any
        /// other time.
        /// </summary>
        public static JPTreasureShowFrame Instance = null;

        public JPTreasureShowFrame()
        {

        }

        /// <summary>
        /// Registers the frame under the name that every other call here uses, then shows it with
        /// false as the second argument.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<JPTreasureShowFrame>("JPTreasureShow");
            App.game.guiMgr.ShowFrame("JPTreasureShow", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("JPTreasureShow", false);
        }

        /// <summary>
        /// Publishes this instance as Instance and binds the four button messages. For the pet and
        /// equip messages, the message string carries an item id.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("JPTreasureShow_close", JPTreasureShow_close);
            App.game.guiMgr.RegisterEvent("JPTreasureShow_pet", JPTreasureShow_pet);
            App.game.guiMgr.RegisterEvent("JPTreasureShow_equip", JPTreasureShow_equip);
            App.game.guiMgr.RegisterEvent("JPTreasureShow_closeTips", JPTreasureShow_closeTips);
        }
        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("JPTreasureShow_close");
            App.game.guiMgr.UnRegisterEvent("JPTreasureShow_pet");
            App.game.guiMgr.UnRegisterEvent("JPTreasureShow_equip");
            App.game.guiMgr.UnRegisterEvent("JPTreasureShow_closeTips");
            Instance = null;
        }

        private void JPTreasureShow_close(string msg)
        {
            this.Close();
        }

        /// <summary>
        /// Treats msg as an item id and finds pets whose decompose_itemid equals it. Only the first
        /// match supplies the card background (from its rarity) and the card image, while the shown
        /// name is the item's own localized name. If no pet matches, nothing opens, and int.Parse
        /// throws on a non-numeric message.
        /// </summary>
        private void JPTreasureShow_pet(string msg)
        {
            int itemId = int.Parse(msg);
            List<s_pet_info_info.s_pet_info_info_data> pets = s_pet_info_info.GetDataByQuery(new string[] { "decompose_itemid" }, new string[] { "==" }, new string[] { itemId.ToString() });
            s_item_info.s_item_info_data item = s_item_info.GetDataById(itemId);
            string itemName = App.game.multiLangMgr.GetText(item.name);
            if (pets.Count > 0)
            {
                // Cleared before PetBagShowFrame is registered and shown, so the flag is already
                // set when that frame opens.
                PetBagShow.displayReceiveEffect = false;

                PetBagShowFrame.Register();
                App.game.guiMgr.ShowFrame("PetBagShow", true);
                PetBagShow.Instance.lookupItem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(pets[0].rarity);
                PetBagShow.Instance.lookupItem.SetStatus(PetBagItem.CardState.SUMMONED);
                PetBagShow.Instance.lookupItem.Icon.SetTexture(pets[0].card_image);

                List<s_gacha_show_info.s_gacha_show_info_data> pets2 = s_gacha_show_info.GetDataByQuery(new string[] { "item_id" }, new string[] { "=" }, new string[] { msg });
                PetBagShow.Instance.lookupItem.petName.text = itemName;
                // Centers the lookup card and hides the bag's separate pet name label, because the
                // item name is set on the card itself.
                PetBagShow.Instance.lookupItem.gameObject.transform.localPosition = Vector3.zero;
                PetBagShow.Instance.petName.gameObject.SetActive(false);
                PetBagShow.Instance.ChangePetRotation(PetBagShow.Instance.lookupItem.gameObject);
            }
        }

        private void JPTreasureShow_closeTips(string msg)
        {
            JPTreasureShow.Instance.CloseTips();
        }

        /// <summary>
        /// Parses msg as an item id and shows a tip for it. Attribute text is built only for
        /// bigtype 1 or 9, so other items get an empty body, and isEquip is true for bigtype 1
        /// alone.
        /// </summary>
        private void JPTreasureShow_equip(string msg)
        {
            int itemId = int.Parse(msg);
            s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
            // Items of bigtype 13 get no tip at all.
            if (itemInfo.bigtype == 13) return;
            string itemUrl = itemInfo.icon;
            string itemName = App.game.multiLangMgr.GetText(itemInfo.name);
            int quality = itemInfo.quality;
            string itemBg = CommonTools.GetItemQualityBg(quality);
            bool isEquip = itemInfo.bigtype == 1;

            string datastring = string.Empty;
            if (itemInfo.bigtype == 1 || itemInfo.bigtype == 9)
            {
                string name = string.Empty;
                //基础属性
                string[] property = null;
                string[] propertValue = null;
                // properties and propertiesValue are parallel comma lists where the i-th id pairs
                // with the i-th value. For example, "5,7" with "120,30" gives one line for
                // attribute id 5 and one for id 7.
                if (!string.IsNullOrEmpty(itemInfo.properties))
                {
                    property = itemInfo.properties.Split(',');
                    propertValue = itemInfo.propertiesValue.Split(',');
                }
                //附加属性
                string[] addProperty = null;
                string[] addPropertValue = null;
                if (!string.IsNullOrEmpty(itemInfo.addProperties))
                {
                    addProperty = itemInfo.addProperties.Split(',');
                    addPropertValue = itemInfo.addPropertiesValue.Split(',');
                }

                List<string> lines = new List<string>();
                s_common_properties_info.s_common_properties_info_data common_properties_data = null;
                if (property != null)
                {
                    for (int i = 0; i < property.Length; i++)
                    {
                        // Each id is looked up in the common properties table for its localized
                        // name, and the line reads "name:value" in plain text.
                        common_properties_data = s_common_properties_info.GetDataById(int.Parse(property[i]));
                        name = App.game.multiLangMgr.GetText(common_properties_data.name);
                        lines.Add(name + ":" + propertValue[i]);
                    }
                }

                if (addProperty != null)
                {
                    for (int i = 0; i < addProperty.Length; i++)
                    {
                        common_properties_data = s_common_properties_info.GetDataById(int.Parse(addProperty[i]));
                        name = App.game.multiLangMgr.GetText(common_properties_data.name);
                        // Additional attributes come after the base lines and are wrapped in the
                        // green colour markers, which tells the two kinds apart.
                        lines.Add(CommonTools.multiLanguageColor_bagGreen + name + ":" + addPropertValue[i] + CommonTools.multiLanguageColor_end);
                    }
                }

                // Joins the lines with newlines and no trailing newline, so lines a and b become
                // "a\nb", and an empty list leaves datastring empty.
                int length = lines.Count;
                for (int i = 0; i < length; i++)
                {
                    datastring += lines[i];
                    if (i < length - 1)
                        datastring += '\n';
                }
            }
            JPTreasureShow.Instance.ShowEquipTips(Vector3.zero, itemUrl, itemBg, itemName, quality, isEquip, datastring);
        }


        /// <summary>
        /// Closes the frame first and then unregisters it, so showing it again has to go through
        /// Register.
        /// </summary>
        public void Close()
        {
            App.game.guiMgr.CloseFrame("JPTreasureShow");
            UnRegister();
        }

        /// <summary>
        /// Adds one row per ticket in the response, each with the same icon and a localized text
        /// that carries the days left and the expiry time. It then switches the view to the ticket
        /// layout.
        /// </summary>
        public void InitTicket(pkg.FindTicketsResponse dataMsg)
        {
            JPTreasureShow.Instance.SetTitle(App.game.multiLangMgr.GetText(21000414));
            string icon = string.Empty;
            string text = string.Empty;
            for (int i = 0; i < dataMsg.tickets.Count; i++)
            {
                icon = "treasure_jiangquan";
                var newTime = TimeMgr.FormatStamp(dataMsg.tickets[i].end_at);
                // Days left compares calendar dates only. A ticket ending at 01:00 two days from
                // now gives "2" even though fewer than 48 hours remain, and one ending today gives
                // "0".
                string day = (newTime.Date - DateTime.Now.Date).Days.ToString();
                // The fields are not zero-padded, so a minute value of 5 appears as ":5" rather
                // than ":05".
                string date = newTime.Year + "/" + newTime.Month + "/" + newTime.Day + " " + newTime.Hour + ":" + newTime.Minute;
                text = App.game.multiLangMgr.GetText(21000407, day, date);
                JPTreasureShow.Instance.AddTicketItem(icon, text);
            }
            JPTreasureShow.Instance.ShowTicketItems();
        }

        /// <summary>
        /// type selects the layout: 0 lists gacha show entries of type 1 as pets, 1 lists type 3
        /// and then type 2 entries as equipment, and 2 builds two text blocks from types 4 and 5.
        /// Any other value adds nothing and leaves the view untouched. Each case adds its items
        /// before calling the matching Show method and setting the title.
        /// </summary>
        public void Init(int type)
        {
            List<s_gacha_show_info.s_gacha_show_info_data> data = new List<s_gacha_show_info.s_gacha_show_info_data>();

            switch (type)
            {
                case 0: 
                    data = s_gacha_show_info.GetDataByQuery(new string[] { "type" }, new string[] { "=" }, new string[] { "1" });
                    if (data.Count > 0)
                    {
                        foreach (var item in data)
                        {
                            var itemInfo = s_item_info.GetDataById(item.item_id);
                            if (itemInfo != null)
                            {
                                string name = App.game.multiLangMgr.GetText(itemInfo.name);
                                JPTreasureShow.Instance.AddPetItem(item.item_icon, item.icon_type, name, item.quality, item.item_id);
                            }
                            else 
                            {
                                // A pet entry whose item is missing from the item table is logged
                                // by item id and skipped, while the equipment and description
                                // cases skip such entries silently.
                                Debuger.LogError(item.item_id);
                            }
                            
                        }
                    }
                    JPTreasureShow.Instance.ShowPetItems();
                    JPTreasureShow.Instance.SetTitle(App.game.multiLangMgr.GetText(21000410));
                    break;
                case 1: 
                    data = s_gacha_show_info.GetDataByQuery(new string[] { "type" }, new string[] { "=" }, new string[] { "3" });
                    if (data.Count > 0)
                    {
                        foreach (var item in data)
                        {
                            // Only entries whose requireCareer matches the local player's career
                            // are listed.
                            if (item.requireCareer == App.game.localUserData.Career)
                            {
                                var itemInfo = s_item_info.GetDataById(item.item_id);
                                if (itemInfo != null)
                                {
                                    string name = App.game.multiLangMgr.GetText(itemInfo.name);
                                    // Type 3 entries are added with the last flag false, and type
                                    // 2 entries follow with it true.
                                    JPTreasureShow.Instance.AddEquipItem(item.item_icon, item.icon_type, name, item.quality, item.item_id, false);
                                }
                            }                           

                        }
                    }

                    data = s_gacha_show_info.GetDataByQuery(new string[] { "type" }, new string[] { "=" }, new string[] { "2" });
                    if (data.Count > 0)
                    {
                        foreach (var item in data)
                        {
                            if (item.requireCareer == App.game.localUserData.Career)
                            {
                                var itemInfo = s_item_info.GetDataById(item.item_id);
                                if (itemInfo != null)
                                {
                                    string name = App.game.multiLangMgr.GetText(itemInfo.name);
                                    JPTreasureShow.Instance.AddEquipItem(item.item_icon, item.icon_type, name, item.quality, item.item_id, true);
                                }
                            }
                        }
                    }

                    JPTreasureShow.Instance.ShowEquipItems();
                    JPTreasureShow.Instance.SetTitle(App.game.multiLangMgr.GetText(21000409));
                    break;
                case 2: 
                    // nothingNum counts the names already added, so separators go only between
                    // names. nothingLastQuality starts at -1, so the first name always begins on a
                    // new line.
                    int nothingNum = 0;
                    int nothingLastQuality = -1;
                    data = s_gacha_show_info.GetDataByQuery(new string[] { "type" }, new string[] { "=" }, new string[] { "4" });
                    if (data.Count > 0)
                    {
                        string nothingNames = string.Empty;
                        for (int i = 0, max = data.Count; i < max; i++)
                        {
                            var itemInfo = s_item_info.GetDataById(data[i].item_id);
                            if (itemInfo != null)
                            {
                                string name = App.game.multiLangMgr.GetText(itemInfo.name);
                                if (nothingNum > 0)
                                {
                                    nothingNames += "、";
                                }
                                // A newline starts each run of equal quality. For example, names A
                                // and B with quality 3 followed by C with quality 4 yield
                                // "\nA、B、\nC". Names are grouped only when the table returns them
                                // ordered by quality.
                                if (nothingLastQuality != data[i].quality)
                                {
                                    nothingNames += "\n";
                                }
                                nothingLastQuality = data[i].quality;
                                nothingNum++;
                                nothingNames += name;
                            }
                        }
                        // A block is added for each non-empty query, even if every item was
                        // missing and the text is empty.
                        JPTreasureShow.Instance.AddDescribeItem(App.game.multiLangMgr.GetText(21000413), nothingNames);

                    }

                    // Both counters are reset so the second block gets its own separators and its
                    // own leading newline.
                    nothingNum = 0;
                    nothingLastQuality = -1;
                    data = s_gacha_show_info.GetDataByQuery(new string[] { "type" }, new string[] { "=" }, new string[] { "5" });
                    if (data.Count > 0)
                    {
                        string nothingNames = string.Empty;
                        for (int i = 0, max = data.Count; i < max; i++)
                        {
                            // Unlike type 4, type 5 entries are filtered to the player's career.
                            if (data[i].requireCareer == App.game.localUserData.Career)
                            {
                                var itemInfo = s_item_info.GetDataById(data[i].item_id);
                                if (itemInfo != null)
                                {
                                    string name = App.game.multiLangMgr.GetText(itemInfo.name);
                                    if (nothingNum > 0)
                                    {
                                        nothingNames += "、";
                                    }
                                    if (nothingLastQuality != data[i].quality)
                                    {
                                        nothingNames += "\n";
                                    }
                                    nothingLastQuality = data[i].quality;
                                    nothingNum++;
                                    nothingNames += name;
                                }
                            }
                        }
                        JPTreasureShow.Instance.AddDescribeItem(App.game.multiLangMgr.GetText(21000412), nothingNames);

                    }
                    JPTreasureShow.Instance.ShowDescribeItems();
                    JPTreasureShow.Instance.SetTitle(App.game.multiLangMgr.GetText(21000411));
                    break;
            }
        }
    }
}
