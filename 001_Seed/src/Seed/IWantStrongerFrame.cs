/*
 * Builds the "get stronger" guide from the s_stronger_info table, which is read by ids 1 to
 * GetDataCount(). Registering the frame creates the tabs and fills them with the entries the
 * player's level allows. A click on an entry routes the player to another feature screen according
 * to the entry's function string, and in most cases closes this guide.
 */
using System.Collections.Generic;

namespace Seed
{
    class IWantStrongerFrame : GUIFrame
    {
        public static IWantStrongerFrame Instance = null;
        private static Dictionary<string, int> da;
        /// <summary>
        /// The frame is shown only when `isopen` is true and at least one table row has a
        /// requireLevel at or below the player's level. Registration itself happens in every case.
        /// </summary>
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<IWantStrongerFrame>("IWantStronger");
            bool isLevelOpen = false;
            for (int i = 0; i < s_stronger_info.GetDataCount(); i++)
            {
                s_stronger_info.s_stronger_info_data data = s_stronger_info.GetDataById(i + 1);
                isLevelOpen |= (Seed.App.game.localUserData.Level >= data.requireLevel);
            }
            if(isopen && isLevelOpen)
                App.game.guiMgr.ShowFrame("IWantStronger");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("IWantStronger");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            //cancel button
            App.game.guiMgr.RegisterEvent("strengthen_clickBg", strengthen_clickBg);
            App.game.guiMgr.RegisterEvent("strengthen_close", strengthen_close);

            //item click event
            App.game.guiMgr.RegisterEvent("Strengthen_Item_Clicked", Strengthen_Item_Clicked);

            App.game.guiMgr.RegisterCloseEvent("IWantStronger", strengthen_close);
            InitUI();
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            //cancel button
            App.game.guiMgr.UnRegisterEvent("strengthen_clickBg");
            App.game.guiMgr.UnRegisterEvent("strengthen_close");
            App.game.guiMgr.UnRegisterEvent("Strengthen_Item_Clicked");

            App.game.guiMgr.UnRegisterCloseEvent("IWantStronger");
        }

        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }
        /// <summary>
        /// Makes two passes over the table. The first pass creates one tab at the first row whose
        /// tab number equals the next expected number, so rows must be ordered by tab starting at
        /// 1. For example, tabs 1,1,2,3 create tabs at rows 0, 2 and 3, and a gap in tab numbers
        /// stops any further tabs from being created. The second pass adds each entry the player's
        /// level allows into tab slot `tab - 1`.
        /// </summary>
        private void InitUI()
        {
            int TabIndex = 0;
            List<StrengthenItemModel.ItemTabInfo> Tabinfo = new List<StrengthenItemModel.ItemTabInfo>();
            for (int i = 0; i < s_stronger_info.GetDataCount(); i++ )
            {
                s_stronger_info.s_stronger_info_data data = s_stronger_info.GetDataById(i + 1);
                
               
                if (TabIndex + 1 == data.tab)
                {
                    StrengthenItemModel.ItemTabInfo tab = new StrengthenItemModel.ItemTabInfo();
                    tab.id = i;
                    tab.tabName = App.game.multiLangMgr.GetText(data.tabName);
                    tab.items = new List<StrengthenItemModel.ItemInfo>();
                    Tabinfo.Add(tab);
                    TabIndex++;
                }

                
            }
            StrengthenItemModel.Instance.InitItemTabs(Tabinfo);
            for (int i = 0; i < s_stronger_info.GetDataCount(); i++)
            {
                s_stronger_info.s_stronger_info_data data = s_stronger_info.GetDataById(i + 1);
                if (App.game.localUserData.Level < data.requireLevel) continue;

                StrengthenItemModel.ItemInfo info = new StrengthenItemModel.ItemInfo();
                info.id = i;
                info.name = App.game.multiLangMgr.GetText(data.title);
                info.description = App.game.multiLangMgr.GetText(data.description);
                info.iconName = data.icon;
                // The table id is stored as the tag, separate from the zero-based `id`.
                info.tag = data.id.ToString();
                StrengthenItemModel.Instance.AddItem((int)data.tab - 1, info);
            }
        }
       

        private void strengthen_clickBg(string msg)
        {
            strengthen_close(msg);
        }
        private void strengthen_close(string msg)
        {
            UnRegister();
        }
        /// <summary>
        /// `msg` is parsed as a table id and looked up again. The level is checked again on click,
        /// and the tip shows the required level. Ids that are not found, and functions that are not
        /// known, do nothing.
        /// </summary>
        private void Strengthen_Item_Clicked(string msg)
        {
            int id = int.Parse(msg);

            s_stronger_info.s_stronger_info_data data = s_stronger_info.GetDataById(id);
            if (data != null)
            {
                if (App.game.localUserData.Level < (int)data.requireLevel)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400333, ((int)data.requireLevel).ToString()));
                    return;
                }
                switch (data.function)
                {
                    case "equip":
                        // The equip-related cases differ only in the mode they set on EquipMgr
                        // before asking for the role's equipment, so the mode must be set before
                        // the request is sent.
                        EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
                        EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                        MsgEquipment.SendFindRoleEquip();
                        strengthen_close(string.Empty);
                        break;

                    case "jinjie":
                        EquipMgr.Instance.mEquipType = EquipTypeE.Devour;
                        EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                        MsgEquipment.SendFindRoleEquip();
                        strengthen_close(string.Empty);
                        break;

                    case "skill":
                        MsgSkill.SendSkillList();
                        strengthen_close(string.Empty);
                        break;
                    case "pet":
                        MsgPet.openPetType = MsgPet.OpenPetTypeE.Normal;
                        // The pet tab frame is registered and shown only if no instance exists
                        // yet; the pet info request is sent in either case.
                        if (PetTapFrame.Instance == null)
                        {
                            PetTapFrame.Register();
                            App.game.guiMgr.ShowFrame("WinTap");

                        }
                        
                        MsgPet.SendFindPetInfo(0);
                        strengthen_close(string.Empty);
                        break;
                    case "openTreasure":
                        if (JPTreasureFrame.Instance == null)
                        {
                            JPTreasureFrame.Register();
                            App.game.guiMgr.ShowFrame("JPTreasure");
                            // Instance is read right after registering and showing, which relies
                            // on that sequence creating it.
                            JPTreasureFrame.Instance.SetEquipTap();
                        }
                        strengthen_close(string.Empty);
                        break;
                    case "fashion":
                        MsgUserInfo.FindPackageFashion();
                        MsgProfile.SendProfileInfo(-1L);
                        strengthen_close(string.Empty);
                        break;
					case "dailytask":
						TaskTapFrame.Register();
						App.game.guiMgr.ShowFrame("WinTap");
						break;
					case "words":
						MsgConstellation.SendFindWords();
						strengthen_close(string.Empty);
						break;
					case "wing":
						WingTapFrame.Register();
						App.game.guiMgr.ShowFrame("WinTap");
			            strengthen_close(string.Empty);
						break;
					case "dujin":
                        EquipMgr.Instance.mEquipType = EquipTypeE.Gild;
                        EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                        MsgEquipment.SendFindRoleEquip();
                        strengthen_close(string.Empty);
                        break;

					case "xiaojingling":
					{
						WingTapFrame.Register();
						App.game.guiMgr.ShowFrame("WinTap");
						App.game.guiMgr.sendEvnet("WinTap_Jingling",string.Empty);
			            strengthen_close(string.Empty);
						break;
						}
                    default:
                        break;
                }
            }

        }
    }
}
