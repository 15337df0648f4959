/*
 * Runs the guild join, search and create screen. Static Register and UnRegister open and tear down
 * the "Guild" frame, and the instance maps button events to MsgGuild requests and to updates of
 * the Guild view. Guild data lives in GuildMgr; the Update methods copy it into list rows and into
 * the single search-result item. CurGuildID links an apply request to the later state refresh, and
 * curGuildCount gates paging when the list is scrolled to the bottom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Seed
{
    class GuildFrame : GUIFrame
    {
        /// <summary>
        /// Page size for each paging request sent from Guild_MoveToBottom.
        /// </summary>
        const int maxCount = 10;
        static Dictionary<string, int> cz = null;
        int coin = 0;
        int money = 0;
        /// <summary>
        /// While this is 0, Guild_MoveToBottom sends no request.
        /// </summary>
        public int curGuildCount = 0;
        public static GuildFrame Instance = null;
        /// <summary>
        /// Registers the frame; with isopen true it is also shown straight away.
        /// </summary>
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<GuildFrame>("Guild");
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("Guild", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Guild", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Guild_Close", Guild_Close);
            App.game.guiMgr.RegisterEvent("Guild_Find", Guild_Find);
            App.game.guiMgr.RegisterEvent("Guild_Create", Guild_Create);
            App.game.guiMgr.RegisterEvent("Guild_Send", Guild_Send);
            App.game.guiMgr.RegisterEvent("Guild_SendTab", Guild_SendTab);
            App.game.guiMgr.RegisterEvent("Guild_FindTab", Guild_FindTab);
            App.game.guiMgr.RegisterEvent("Guild_MoveToBottom", Guild_MoveToBottom);
            App.game.guiMgr.RegisterEvent("Guild_CreateTab", Guild_CreateTab);
            App.game.guiMgr.RegisterEvent("Guild_Tips", Guild_Tips);
            App.game.guiMgr.RegisterCloseEvent("Guild", Guild_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Guild_Find");
            App.game.guiMgr.UnRegisterEvent("Guild_Create");
            App.game.guiMgr.UnRegisterEvent("Guild_Send");
            App.game.guiMgr.UnRegisterEvent("Guild_Close");
            App.game.guiMgr.UnRegisterEvent("Guild_SendTab");
            App.game.guiMgr.UnRegisterEvent("Guild_FindTab");
            App.game.guiMgr.UnRegisterEvent("Guild_MoveToBottom");
            App.game.guiMgr.UnRegisterEvent("Guild_Tips");
            App.game.guiMgr.UnRegisterEvent("Guild_CreateTab");
            App.game.guiMgr.UnRegisterCloseEvent("Guild");
        }

        public override void Start()
        {
            base.Start();
            // InitUI runs after base.Start, filling the view each time the frame starts.
            InitUI();
        }


        public override void Update()
        {
            base.Update();
        }

        public void InitUI()
        {
            // Clears any guild remembered from an earlier apply.
            GuildMgr.Instance.CurGuildID = 0;

            // The config is a ';'-separated list of comma pairs, and each pair needs both parts.
            // The first value picks the icon and the second is the amount passed to addCost, so
            // "1,100;2,50" adds two cost entries.
            string[] texts = SysDef.GetConfig("league_create_pay").Split(';');
            for (int i = 0; i < texts.Length; i++)
            {
                string[] miniItem = texts[i].Split(',');
                if (miniItem.Length > 0)
                {
                    string res = CommonTools.GetPackageResIconName(int.Parse(miniItem[0]),0);
                    Guild.Instance.addCost(int.Parse(miniItem[1]), res);
                }
            }

            Guild.Instance.createlabel.text = App.game.multiLangMgr.GetText("league_name_rule");

            Guild.Instance.CurItem.gameObject.SetActive(false);
            // Starts on the join tab, so the tip button shows the join help until another tab is
            // chosen.
            Guild.Instance.tipEvent.Tag = "join";
        }

        void Guild_MoveToBottom(string msg)
        {
            // Paging request: the offset is the number of guilds already loaded and the count is
            // maxCount, so with 30 loaded it asks for 10 more starting at 30. Nothing is sent with
            // an empty list or once 200 or more guilds are held.
            int guildCount = GuildMgr.Instance.GetGuildCount();
            if (curGuildCount == 0)
            {
                return;
            }
            if (guildCount > 0 && guildCount < 200)
            {
                MsgGuild.FindGroupAll(GuildMgr.Instance.GetGuildCount(), maxCount, false);
            }
        }


        public void UpdateGuildList()
        {
            // Rows are matched by index: an existing row is rewritten in place and a missing one
            // is created. Rows beyond the current count are left as they are.
            for (int i = 0; i < GuildMgr.Instance.GetGuildCount(); i++)
            {
                GuildInfo info = GuildMgr.Instance.GetGuildByIndex(i);
                if (info != null)
                {
                    string people = info.member_number.ToString() + "/" + info.member_max.ToString();
                    GuildItem item = Guild.Instance.GetGuildItemByIndex(i); 
                    if (item == null)
                    {
                        Guild.Instance.AddItem(i, info.group_id,info.level, info.name, people, info.notice, info.already);
                    }
                    else
                    {
                        item.netId = info.group_id;
                        item.lvl.text = info.level.ToString();
                        item.guildname.text = info.name;
                        item.people.text = people;
                        item.desc.text = info.notice;
                        item.evt.Tag = info.group_id.ToString();

                        // An applied guild hides the apply button and shows the sent label. The
                        // label is toggled by scale rather than by SetActive.
                        if (info.already)
                        {
                            item.evt.gameObject.SetActive(false);
                            item.sendlabel.gameObject.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            item.evt.gameObject.SetActive(true);
                            item.sendlabel.gameObject.transform.localScale = Vector3.zero;
                        }

                    }
                }
            }
        }

        public void UpdateGuildState()
        {
            // CurGuildID is the guild from the last Guild_Send, so this refreshes the row of the
            // guild just applied to. Nothing happens if GuildMgr no longer holds it.
            GuildInfo info = GuildMgr.Instance.GetGuildById(GuildMgr.Instance.CurGuildID);
            if (info != null)
            {
                Guild.Instance.UpdateItemState(GuildMgr.Instance.CurGuildID, info.already);
            }
        }

        public void UpdateCurGuildState() {
            // Marks the search-result item as applied only when it is the guild last applied to;
            // it never switches the item back.
            if (GuildMgr.Instance.curGuildInfo.already == true && GuildMgr.Instance.curGuildInfo.group_id == GuildMgr.Instance.CurGuildID)
            {
                Guild.Instance.CurItem.evt.gameObject.SetActive(false);
                Guild.Instance.CurItem.sendlabel.gameObject.transform.localScale = Vector3.one;
            }
        }

        public void UpdateCurGuildItem()
        {
            // Shows the single search-result item that Guild_Find hides before sending its
            // request. It is filled from GuildMgr.curGuildInfo with the same applied and
            // not-applied display as the list rows.
            Guild.Instance.CurItem.gameObject.SetActive(true);

            Guild.Instance.CurItem.evt.Tag = GuildMgr.Instance.curGuildInfo.group_id.ToString();
            Guild.Instance.CurItem.guildname.text = GuildMgr.Instance.curGuildInfo.name;
            Guild.Instance.CurItem.lvl.text = GuildMgr.Instance.curGuildInfo.level.ToString();
            Guild.Instance.CurItem.desc.text = GuildMgr.Instance.curGuildInfo.notice;
            Guild.Instance.CurItem.people.text = GuildMgr.Instance.curGuildInfo.member_number.ToString() + "/"
                + GuildMgr.Instance.curGuildInfo.member_max.ToString();
            Guild.Instance.CurItem.netId = GuildMgr.Instance.curGuildInfo.group_id;

            if (GuildMgr.Instance.curGuildInfo.already)
            {
                Guild.Instance.CurItem.evt.gameObject.SetActive(false);
                Guild.Instance.CurItem.sendlabel.gameObject.transform.localScale = Vector3.one;
            }
            else
            {
                Guild.Instance.CurItem.evt.gameObject.SetActive(true);
                Guild.Instance.CurItem.sendlabel.gameObject.transform.localScale = Vector3.zero;
            }

        }

        void Guild_SendTab(string msg)
        {
            // The tab handlers store one of the three keys that ShowTips matches: join, create or
            // search.
            Guild.Instance.tipEvent.Tag = "join";
        }

        void Guild_CreateTab(string msg)
        {
            Guild.Instance.tipEvent.Tag = "create";
        }

        void Guild_FindTab(string msg)
        {
            Guild.Instance.tipEvent.Tag = "search";
        }

        void Guild_Find(string msg)
        {
            string guildname = Guild.Instance.findInput.value;

            // Empty input sends nothing, but the input box is cleared either way.
            if (!string.IsNullOrEmpty(guildname))
            {
                // The search uses the filtered name, not the raw input.
                string retStr = CommonTools.TextFilter(guildname);

                MsgGuild.FindGroupByName(retStr);
                Guild.Instance.CurItem.gameObject.SetActive(false);
            }

            Guild.Instance.findInput.value = string.Empty;
        }

        void Guild_Create(string msg)
        {
            string guildname = Guild.Instance.createInput.value;

            if (!string.IsNullOrEmpty(guildname))
            {
                // Checks run in order: cost, then filtering, then legality. Only when all pass is
                // CreateGroup sent, with the filtered name.
                if (App.game.localUserData.Coin < money || App.game.localUserData.Diaminds_Blue < coin)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("league_create_condition"));
                    return;
                }

                string retStr = CommonTools.TextFilter(guildname);
                // If filtering changed the name, the tip shows the filtered text and the input is
                // wiped. The cost and legality failures keep the input so it can be edited.
                if (retStr.CompareTo(guildname) != 0)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400368,new string[] { retStr }));
                    Guild.Instance.createInput.value = string.Empty;
                    return;
                }

                if (!CommonTools.NameIsLegal(retStr))
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400361));
                    return;
                }

                MsgGuild.CreateGroup(retStr, 0);
            }
            else
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000131));
            }

            // Reached only after a create request or an empty name, since every failed check
            // returns early.
            Guild.Instance.createInput.value = string.Empty;
        }

        void Guild_Send(string msg)
        {
            // A message that is not a number throws. Ids of 0 or below are ignored.
            long id = System.Convert.ToInt64(msg);

            if (id > 0)
            {
                // Stored before sending so that UpdateGuildState later refreshes this guild.
                GuildMgr.Instance.CurGuildID = id;
                MsgGuild.SendApplyGroup(id);
            }
        }

        void Guild_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("Guild");
            UnRegister();
        }

        public void Guild_Close(string msg)
        {
            // Closes the frame first, then unregisters it through UnRegister.
            App.game.guiMgr.CloseFrame("Guild");
            UnRegister();
        }

        void Guild_Tips(string msg)
        {
            ShowTips(msg);
        }

        void ShowTips(string tag)
        {
            // Any other tag shows nothing.
            switch (tag)
            {
                case "join":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000313),
                        string.Empty, null, false); 
                    break;
                case "create":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000314),
                       string.Empty, null, false); 
                    break;
                case "search":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000315),
                       string.Empty, null, false); 
                    break;
                default:
                    break;
            }
        }
    }
}
