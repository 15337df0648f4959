/*
 * Runs the inventory window. It registers GUI event handlers, fills the visible page of item slots
 * from the bag manager's active list (the whole bag or a filtered subset, chosen by bagType), and
 * shows a detail tip with up to two action buttons for the clicked entry. curClickItemIndex holds
 * the absolute list index of the selection. RefreshTip decides btn0Type and btn1Type, and
 * Bag_Compose and Bag_Sell later dispatch on those, so the tip must be refreshed for an entry
 * before its buttons act on it. Server responses patch the list in place and then repaint the
 * current page through FillPageItem, and closing copies equipped ids back to local user data
 * before the frame is unregistered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
/// <summary>
/// Instance is set in RegisterEvents and cleared in UnRegisteEvents, so other code reaches the
/// frame through it only while its events are registered.
/// </summary>
internal class BagFrame : GUIFrame

{

    /// <summary>
    /// Set to true after a compose action on either button and to false after a decompose.
    /// ResponseUseItem checks it together with the chip check to decide whether newly gained chips
    /// get selected through ChipClick.
    /// </summary>
    private bool isCompose = false;

    public bool isCLicked = false;



    /// <summary>
    /// The action bound to a tip button. Bag_Compose handles btn0Type values wear, strength, inlay
    /// and compose. Bag_Sell handles btn1Type values decompose, use, sell, compose, change and
    /// useseed. The same value compose therefore starts a different action depending on which
    /// button holds it.
    /// </summary>
    private enum btnTypeE
    {
        none = 0,
        decompose = 1,
        use = 2,
        sell = 3,
        wear = 4,
        strength = 5, /*强化*/ //装备
        change = 6,//兑换
        compose = 7,//合成
        inlay = 8,//嵌入
        useseed=9
    }

    public static BagFrame Instance = null;


    /// <summary>
    /// Absolute index into the active list, computed as page number times slots per page plus slot.
    /// It is -1 until the first click, and RefreshBag resets it to 0.
    /// </summary>
    private int curClickItemIndex = -1;

    private BagFrame.btnTypeE btn0Type = btnTypeE.none;
    private BagFrame.btnTypeE btn1Type = btnTypeE.none;
    /// <summary>
    /// matId and mapId are written only when RefreshTip meets an item whose instanceid is longer
    /// than one character. Otherwise they keep the values from an earlier item, and Bag_GetMatInfo
    /// passes on whatever they hold.
    /// </summary>
    private int matId = 0;
    private string mapId = "";
    public BagFrame()

    {

    }

    public static void Register()
    {

        // The key "Bag" must match the one used by UnRegister, CloseFrame and RegisterCloseEvent.
        App.game.guiMgr.RegisterFrame<BagFrame>("Bag");

    }



    public static void UnRegister()
    {
        App.game.guiMgr.UnRegisterFrame("Bag", false);
    }

    /// <summary>
    /// Instance is assigned first so that handlers and callbacks can reach the frame. FillPageItem
    /// is installed as the page-fill delegate of the slot controller. Every event name registered
    /// here has a matching UnRegisterEvent call with the same string in UnRegisteEvents, so any
    /// name added to one list must be added to the other.
    /// </summary>
    public override void RegisterEvents()
    {
        Instance = this;

        //设置filldelegate函数
        Bag.Instance.bagObjsController.fillPageDelegate = this.FillPageItem;

        App.game.guiMgr.RegisterEvent("Bag_ClickBg", this.Bag_ClickBg);
        App.game.guiMgr.RegisterEvent("Bag_Close", this.Bag_Close);
        App.game.guiMgr.RegisterEvent("Bag_AllTab", this.Bag_AllTab);
        App.game.guiMgr.RegisterEvent("Bag_EquipTab", this.Bag_EquipTab);
        App.game.guiMgr.RegisterEvent("Bag_ResTab", this.Bag_ResTab);
        App.game.guiMgr.RegisterEvent("Bag_CurTab", this.Bag_CurTab);

        App.game.guiMgr.RegisterEvent("Bag_ClickItem", this.Bag_ClickItem);
        App.game.guiMgr.RegisterEvent("Bag_DecomposeGreen", this.Bag_DecomposeGreen);
        App.game.guiMgr.RegisterEvent("Bag_DecomposeBlue", this.Bag_DecomposeBlue);
        App.game.guiMgr.RegisterEvent("Bag_Shop", this.Bag_Shop);

        App.game.guiMgr.RegisterEvent("Bag_Compose", this.Bag_Compose);
        App.game.guiMgr.RegisterEvent("Bag_Sell", this.Bag_Sell);
        App.game.guiMgr.RegisterEvent("Bag_InitEvent", this.Bag_InitEvent);
        App.game.guiMgr.RegisterEvent("BagEquipTabFinish", this.BagEquipTabFinish);
        App.game.guiMgr.RegisterEvent("Bag_GetMatInfo", this.Bag_GetMatInfo);

        // A close raised through the GUI manager goes through Bag_Close too, so the equipped-slot
        // sync runs on that path as well.
        App.game.guiMgr.RegisterCloseEvent("Bag", this.Bag_Close);
    }

    public override void UnRegisteEvents()
    {
        // The bag data manager is destroyed together with the frame's events, before Instance is
        // cleared.
        ModulBagMgr.DestoryModulBagMgr();
        Instance = null;
        App.game.guiMgr.UnRegisterEvent("Bag_ClickBg");
        App.game.guiMgr.UnRegisterEvent("Bag_Close");
        App.game.guiMgr.UnRegisterEvent("Bag_AllTab");
        App.game.guiMgr.UnRegisterEvent("Bag_EquipTab");
        App.game.guiMgr.UnRegisterEvent("Bag_ResTab");
        App.game.guiMgr.UnRegisterEvent("Bag_CurTab");

        App.game.guiMgr.UnRegisterEvent("Bag_ClickItem");
        App.game.guiMgr.UnRegisterEvent("Bag_DecomposeGreen");
        App.game.guiMgr.UnRegisterEvent("Bag_DecomposeBlue");
        App.game.guiMgr.UnRegisterEvent("Bag_Shop");

        App.game.guiMgr.UnRegisterEvent("Bag_Compose");
        App.game.guiMgr.UnRegisterEvent("Bag_Sell");
        App.game.guiMgr.UnRegisterEvent("Bag_InitEvent");
        App.game.guiMgr.UnRegisterEvent("BagEquipTabFinish");
        App.game.guiMgr.UnRegisterEvent("Bag_GetMatInfo");

        App.game.guiMgr.UnRegisterCloseEvent("Bag");
    }

    /// <summary>
    /// Opening the bag clears the pending equipment hints in BagMgr and, when the main city frame
    /// exists, in that frame too. It also sets the "bag" menu counter to 0.
    /// </summary>
    public override void Start()
    {
        base.Start();
        BagMgr.Instance.ClearEquipTip();

        if (MainCityFuncFrame.Instance != null)
        {
            MainCityFuncFrame.Instance.CloseEquipTip();
        }
        App.game.localUserData.menuMgr.SetMenuInfoNum("bag", 0);
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// A background click closes the window through the same path as the close button, including
    /// the equipment sync.
    /// </summary>
    private void Bag_ClickBg(string msg)
    {
        Bag_Close(msg);
    }
    /// <summary>
    /// MaterialTipFrame must be registered before its Instance is used, hence the order. The ids
    /// passed are the ones last stored by RefreshTip.
    /// </summary>
    private void Bag_GetMatInfo(string msg)
    {
        MaterialTipFrame.Register(true);
        MaterialTipFrame.Instance.SetItem(matId, mapId);
    }

    public void CloseBag()
    {
        Bag_Close(string.Empty);
    }

    /// <summary>
    /// Reads the six equip slots of bigtype 1 (smalltype 1 to 6) from the bag manager and writes
    /// each one that differs into local user data. The scene model is rebuilt at most once, and
    /// only if at least one slot changed. Callers such as Bag_Shop and the strength, inlay and
    /// compose branches call this before opening another window.
    /// </summary>
    public void Bag_Close(string msg)
    {
        bool isRefreshDefence = false;//背包窗口只刷新一个系统的战力
        //装备
        int equipId;

        // The smalltype argument picks the slot, as the assignments below show: 1 weapon, 2 ring,
        // 3 head, 4 chest, 5 shoes, 6 necklace.
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 1);
        if (equipId != App.game.localUserData.weapon)
        {
            App.game.localUserData.weapon = equipId;
            isRefreshDefence = true;
        }
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 2);
        if (equipId != App.game.localUserData.ring)
        {
            App.game.localUserData.ring = equipId;
            isRefreshDefence = true;
        }
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 3);
        if (equipId != App.game.localUserData.head)
        {
            App.game.localUserData.head = equipId;
            isRefreshDefence = true;
        }
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 4);
        if (equipId != App.game.localUserData.chest)
        {
            App.game.localUserData.chest = equipId;
            isRefreshDefence = true;
        }
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 5);
        if (equipId != App.game.localUserData.shoes)
        {
            App.game.localUserData.shoes = equipId;
            isRefreshDefence = true;
        }
        equipId = ModulBagMgr.Instance.GetItemIdByType(1, 6);
        if (equipId != App.game.localUserData.necklace)
        {
            App.game.localUserData.necklace = equipId;
            isRefreshDefence = true;
        }

        // Example: if only the ring and the shoes changed, both fields are written and
        // ChangeSceneModel still runs once.
        if (isRefreshDefence)
        {
            App.game.localUserData.ChangeSceneModel();
        }

        // The frame is closed first and then removed from the GUI manager's registry under the
        // same key.
        App.game.guiMgr.CloseFrame("Bag");
        UnRegister();
    }

    /// <summary>
    /// msg is passed through to RefreshBag. There a numeric msg above 1 restricts the All list to
    /// that type and hides the other tabs.
    /// </summary>
    private void Bag_AllTab(string msg)
    {
        ModulBagMgr.Instance.bagType = ModulBagMgr.BagTagE.All;
        this.RefreshBag(msg);
    }
    /// <summary>
    /// Only writes Type as decimal text into the first tab's ItemId. For example, 3 becomes "3";
    /// nothing is refreshed here.
    /// </summary>
    public void ShowItemByBigType(int Type)
    {
        UITapGroupItem item = Bag.Instance.tapGroup.transform.Find("Taps/Tap1").GetComponent<UITapGroupItem>();
        item.ItemId = Type.ToString();
    }

    private void Bag_EquipTab(string msg)
    {
    }
    /// <summary>
    /// Switches to the filtered list. A non-empty msg is parsed with Int32.Parse in RefreshBag and
    /// throws if it is not a number.
    /// </summary>
    public void Bag_CurTab(string msg)
    {
        ModulBagMgr.Instance.bagType = ModulBagMgr.BagTagE.Other;
        this.RefreshBag(msg);
    }

    private void BagEquipTabFinish(string msg)
    {
    }
    private void Bag_ResTab(string msg)
    {
    }

    #region 物品点击
    /// <summary>
    /// msg is the slot number within the visible page. Example: page number 2 with 12 slots per
    /// page and slot "5" gives curClickItemIndex = 2 * 12 + 5 = 29. The page and slot are also
    /// stored on the controller, so the response handlers can later find the icon to update.
    /// Convert.ToInt32 throws on non-numeric text.
    /// </summary>
    private void Bag_ClickItem(string msg)
    {
        int currPageNum = Bag.Instance.bagObjsController.curPageNum;
        Bag.Instance.bagObjsController.CurClickItemPageNum = currPageNum;
        Bag.Instance.bagObjsController.CurClickItemIndex = System.Convert.ToInt32(msg);
        int num = Bag.Instance.bagObjsController.GetPerpageCount();
        curClickItemIndex = currPageNum * num + Bag.Instance.bagObjsController.CurClickItemIndex;

        // Refreshing the tip also reassigns btn0Type and btn1Type for the new selection.
        this.RefreshTip();

        Bag.Instance.bagObjsController.ClickEffect();
    }
    #endregion

    #region 绿/蓝分解按钮
    private void Bag_DecomposeGreen(string msg)
    {
        // Only the request is sent here. The bag is rebuilt when ResponseDecomposeGreen or
        // ResponseDecomposeBlue calls RefreshBag.
        MsgUserInfo.SendDecomposeGreen();
    }
    private void Bag_DecomposeBlue(string msg)
    {
        MsgUserInfo.SendDecomposeBlue();
    }
    #endregion

    private void Bag_Shop(string msg)
    {
        // The level gate comes from config key "bag_open_shop" on every call. int.Parse throws if
        // the value is not a number. Below that level a tip with the required level is shown and
        // the bag stays open.
        int openShopLv = int.Parse(SysDef.GetConfig("bag_open_shop"));
        if (openShopLv > App.game.localUserData.Level)
        {
            string tip = App.game.multiLangMgr.GetText("hint_level_open_shop", new string[] { openShopLv.ToString() });
            ObtainTipsFrame.AddStringTip(tip);
            return;
        }
        // The bag is closed, including the equipment sync, before the base shop is requested.
        this.Bag_Close(string.Empty);
        MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.other);
        Debuger.Log("Bag_Shop" + msg);
    }

    private void Bag_Compose(string msg)
    {
        // The selected entry is read from whichever list bagType says is active, using the
        // absolute index stored on click.
        BagInfo tmpBagInfo = null;

        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(this.curClickItemIndex);
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(this.curClickItemIndex);
        }

        switch (this.btn0Type)
        {
            // Checks run in this order: required level, career, the pet gate for bigtype 2, then
            // whether the same id is already worn in that slot. The first failing check shows a
            // tip and returns without sending anything.
            case BagFrame.btnTypeE.wear://装备物品
                s_item_info.s_item_info_data n_item_info_data = s_item_info.GetDataById(tmpBagInfo.itemId);
                if (n_item_info_data.requireLevel > App.game.localUserData.Level)
                {
                    string tip = App.game.multiLangMgr.GetText("noenoughlv");
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                // A requireCareer of 0 accepts every career.
                if (n_item_info_data.requireCareer != App.game.localUserData.Career && n_item_info_data.requireCareer != 0)
                {
                    string tip = App.game.multiLangMgr.GetText("no_match_career");
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                int petOpenLv = int.Parse(SysDef.GetConfig("pet_init_equip"));
                if (tmpBagInfo.bigtype == 2 && petOpenLv > App.game.localUserData.Level)
                {
                    string tip = App.game.multiLangMgr.GetText("no_bring_pet");
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                // Compares against the id currently recorded for the same bigtype and smalltype
                // slot, so re-wearing the equipped item is refused.
                int tmpItemId = ModulBagMgr.Instance.GetItemIdByType(tmpBagInfo.bigtype,tmpBagInfo.smalltype);
                if (tmpItemId == tmpBagInfo.itemId)
                {
                    string tip = App.game.multiLangMgr.GetText("has_wear_same_equip");
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                MsgUserInfo.SendWear(tmpBagInfo.itemId);
                break;
            case BagFrame.btnTypeE.strength://进入装备强化
                // Level gate from "equip_open_strength". When it passes, the bag closes, EquipMgr
                // is set to strengthen mode for the role, and the role's equipment is requested.
                int openequipStrenghtLv = int.Parse(SysDef.GetConfig("equip_open_strength"));
                if (openequipStrenghtLv > App.game.localUserData.Level)
                {
                    string tip = App.game.multiLangMgr.GetText("level_open_func", new string[] { openequipStrenghtLv.ToString() });
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                this.Bag_Close(string.Empty);
                EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
                EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                MsgEquipment.SendFindRoleEquip(true);
                break;
            case BagFrame.btnTypeE.inlay://宝石镶嵌
                // Same pattern as strength, gated by "item_equip_gemstone_level". It sets the
                // Jewel mode and mOpenJewelEquipType instead of mOpenEquipType.
                int openInlayLv = int.Parse(SysDef.GetConfig("item_equip_gemstone_level"));
                if (openInlayLv > App.game.localUserData.Level)
                {
                    string tip = App.game.multiLangMgr.GetText("level_open_func", new string[] { openInlayLv.ToString() });
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                this.Bag_Close(string.Empty);
                EquipMgr.Instance.mEquipType = EquipTypeE.Jewel;
                EquipMgr.Instance.mOpenJewelEquipType = EquipRoleTypeE.Role;
                MsgEquipment.SendFindRoleEquip(true);
                break;
            case BagFrame.btnTypeE.compose: //物品合成
                //道具碎片合成
                if (tmpBagInfo.bigtype == 3)
                {
                    // The compound row is the one whose frontid equals this item id, and only the
                    // first row is used. quantity is stored as text. Example: with quantity "10",
                    // owning 7 shows the shortage tip with the item name, while owning 12 requests
                    // one synthesis of queenid.
                    List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                    if (tmpBagInfo.itemNum < System.Int32.Parse(list[0].quantity))
                    {
                        s_item_info.s_item_info_data dataById = s_item_info.GetDataById(tmpBagInfo.itemId);
                        string tip = App.game.multiLangMgr.GetText(700349, new string[] { App.game.multiLangMgr.GetText(dataById.name) });
                        ObtainTipsFrame.AddStringTip(tip);
                    }
                    else
                    {
                        MsgEquipment.SendSynthesis(list[0].type, list[0].queenid, 1);
                    }
                }
                //宠物碎片合成
                else if (tmpBagInfo.bigtype == 2)
                {
                    // Pet chips are gated by "pet_equip_compound_level". openPetType is set before
                    // the pet tab frame is registered and shown (only if it is not already open),
                    // then pet info is requested and the bag closes.
                    int petOpenCompoundLv = int.Parse(SysDef.GetConfig("pet_equip_compound_level"));
                    if (petOpenCompoundLv > App.game.localUserData.Level)
                    {
                        string tip = App.game.multiLangMgr.GetText(700598, new string[] { petOpenCompoundLv.ToString() });
                        ObtainTipsFrame.AddStringTip(tip);
                        return;
                    }
                    MsgPet.openPetType = MsgPet.OpenPetTypeE.Synthesise;
                    if (PetTapFrame.Instance == null)
                    {
                        PetTapFrame.Register();
                        App.game.guiMgr.ShowFrame("WinTap");
                    }
                    MsgPet.SendFindPetInfo(0);
                    this.Bag_Close(string.Empty);
                }
                // Reached by every compose path that did not return, including a bigtype 3 chip
                // whose count was short. A failed pet level gate returns before this, so the flag
                // is not set in that case.
                isCompose = true;
                break;
        }
    }

    private void Bag_Sell(string msg)
    {
        // Same lookup of the selected entry as in Bag_Compose. Every send below uses a quantity of
        // 1.
        BagInfo tmpBagInfo = null;

        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(this.curClickItemIndex);
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(this.curClickItemIndex);
        }

        switch (this.btn1Type)
        {
            case BagFrame.btnTypeE.decompose://分解物品
                MsgUserInfo.SendDecompose(tmpBagInfo.itemId, 1);
                // Clearing the flag keeps a later use response from jumping the selection to
                // chips.
                isCompose = false;
                break;
            case BagFrame.btnTypeE.use://使用物品
                MsgUserInfo.SendUseItem(tmpBagInfo.itemId, 1);//最近一次使用一个
                break;
            case BagFrame.btnTypeE.sell://出售物品
                MsgUserInfo.SendSellItem(tmpBagInfo.itemId, 1);
                break;
            case BagFrame.btnTypeE.compose://钻石合成
                // Gated by "equip_open_synthesise". On success the bag closes before the diamond
                // compound window is opened, and isCompose is set.
                int openDiamondCompoundLv = int.Parse(SysDef.GetConfig("equip_open_synthesise"));
                if (openDiamondCompoundLv > App.game.localUserData.Level)
                {
                    string tip = App.game.multiLangMgr.GetText("level_open_func", new string[] { openDiamondCompoundLv.ToString() });
                    ObtainTipsFrame.AddStringTip(tip);
                    return;
                }
                this.Bag_Close(string.Empty);
                MsgEquipment.OpenDiamondCompound();
                isCompose = true;
                break;
            case BagFrame.btnTypeE.change://快捷兑换
                // Routed through Bag_Shop, so the shop level gate and the bag close apply here
                // too.
                this.Bag_Shop(string.Empty);
                break;
            case btnTypeE.useseed:
                // The homeland frame must exist when the button is pressed, not only when the tip
                // was built. The seed id is handed to that frame and the bag stays open.
                if (HomelandFrame.Instance==null)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("please_open_homeland"));
                    return;
                }
                HomelandFrame.Instance.SetSeedID(tmpBagInfo.itemId);
                break;
        }
    }

    private void Bag_InitEvent(string msg)
    {
        // During a guide this forces page 0 and simulates a click on slot 6. RefreshBag sends
        // Bag_InitEvent at the end of every rebuild, so the click repeats after each refresh while
        // guiding.
        if (App.game.guideMgr.isGuiding())
        {
            Bag.Instance.bagObjsController.curPageIndex = 0;
            Bag.Instance.bagObjsController.curPageNum = 0;
            Bag.Instance.bagObjsController.CurClickItemPageNum = 0;
            Bag.Instance.bagObjsController.CurClickItemIndex = 6;
            this.Bag_ClickItem("6");
        }
    }

    //整理背包信息;参数－清空参数
    public void RefreshBag(string msg)
    {
        //根据背包类型，把数据填入到pageobjs中
        //1.根据背包类型，设置数据

        BagMgr.Instance.SortItem();

        //有效物体数量
        int curItemsCount = 0;
        // Rebuilds the active list after sorting. In All mode a msg that parses to an integer
        // above 1 hides tabs 2 to N and the shop button and keeps only that type. An empty msg,
        // non-numeric text, 0 or 1 rebuilds the full list. Example: msg "3" filters by 3, while
        // msg "" lists everything.
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {

            int type = 0;
            bool isBagtype = int.TryParse(msg,out type);
            if (isBagtype&&type>1)
            {
                // Tabs are named Tap1 to TapN, so the loop starts at 2 and includes Items.Length,
                // which leaves Tap1 visible.
                for (int i = 2; i <= Bag.Instance.tapGroup.Items.Length; i++)
                {
                    Bag.Instance.tapGroup.transform.Find("Taps/Tap" + i).gameObject.SetActive(false);
                }
                Bag.Instance.tapGroup.transform.parent.Find("shop").gameObject.SetActive(false);
                ModulBagMgr.Instance.ResetAllBagItems(type);
                curItemsCount = ModulBagMgr.Instance.GetAllBagItemsCount();
            }
            else
            {
                //整理背包,根据取到的数据整理
                ModulBagMgr.Instance.ResetAllBagItems();

                //取得背包里的有效物品数
                curItemsCount = ModulBagMgr.Instance.GetAllBagItemsCount();
            }

        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            // An empty msg keeps the current filtered list and only recounts it.
            if (msg != string.Empty)
            {
                ModulBagMgr.Instance.ResetCurBagItems(System.Int32.Parse(msg));
            }
            curItemsCount = ModulBagMgr.Instance.GetCurBagItemsCount();
        }

        //获取每页物体数
        int perpageCount = Bag.Instance.bagObjsController.GetPerpageCount();

        //整理bagobjs
        int pageCount = Mathf.CeilToInt((float)curItemsCount / (float)perpageCount) + 1;
        // Float division keeps the fraction before rounding up. Example: 25 items with 12 per page
        // gives ceil(2.08) = 3, plus 1 = 4 pages; 0 items gives 1 page.
        Bag.Instance.bagObjsController.pageCount = pageCount;
        Bag.Instance.bagObjsController.ResetBag();

        // Only the first page's worth is drawn here into page object 0. Any other page is drawn by
        // FillPageItem.
        if (curItemsCount > perpageCount)
        {
            curItemsCount = perpageCount;
        }

        //设置显示数据
        BagItem tmpItem = null;
        BagInfo tmpBagInfo = null;
        s_item_info.s_item_info_data property = null;
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            for (int i = 0; i < curItemsCount; ++i)
            {

                // This fill always starts at the beginning of the list, so slot i of page object 0
                // shows list entry i.
                tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(0, i);
                tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(i);
                property = s_item_info.GetDataById(tmpBagInfo.itemId);

                tmpItem.SetIcon(property.icon);
                tmpItem.SetNum(tmpBagInfo.itemNum, 0);
                tmpItem.SetQuality(property.quality);
                // Entries of bigtype 1 and 2 get the rare marker.
                if (tmpBagInfo.bigtype == 1 || tmpBagInfo.bigtype == 2) 
                    tmpItem.rareIcon.gameObject.SetActive(true);
                // The using-equip icon is shown at full scale only while the controller is on page
                // number 0 and is scaled to zero on other pages.
                if (Bag.Instance.bagObjsController.curPageNum == 0)
                {
                    tmpItem.usingEquipIcon.transform.localScale = Vector3.one;
                }
                else
                {
                    tmpItem.usingEquipIcon.transform.localScale = Vector3.zero;
                }
                // In All mode the power comparison tag is set for every entry, chips included.
                this.SetUpTag(tmpItem, tmpBagInfo.itemId);
                tmpItem.SetUseEquip((tmpBagInfo.usingequip == 1 ? true : false));

                // Chip entries light their effect once the owned count reaches the quantity of
                // their first compound row, and show the count as owned over required. Example: 12
                // owned against "10" turns the effect on and calls SetNum(12, 10).
                if (property.bigtype == 3)
                {
                    tmpItem.IsChip(true);
                    List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                    if (list[0] != null)
                    { 
                        if (tmpBagInfo.itemNum >= System.Int32.Parse(list[0].quantity))
                        {
                            tmpItem.SetEffect(true);
                        }
                        else
                        {
                            tmpItem.SetEffect(false);
                        }
                        tmpItem.SetNum(tmpBagInfo.itemNum, System.Int32.Parse(list[0].quantity));
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    tmpItem.IsChip(false);
                    tmpItem.SetEffect(false);
                }
            }
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            for (int i = 0; i < curItemsCount; ++i)
            {

                tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(0, i);
                tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(i);
                property = s_item_info.GetDataById(tmpBagInfo.itemId);

                tmpItem.SetIcon(property.icon);
                tmpItem.SetNum(tmpBagInfo.itemNum, 0);
                tmpItem.SetQuality(property.quality);
                if (tmpBagInfo.bigtype == 1 || tmpBagInfo.bigtype == 2)
                    tmpItem.rareIcon.gameObject.SetActive(true);
                if (Bag.Instance.bagObjsController.curPageNum == 0)
                {
                    tmpItem.usingEquipIcon.transform.localScale = Vector3.one;
                }
                else
                {
                    tmpItem.usingEquipIcon.transform.localScale = Vector3.zero;
                }
                tmpItem.SetUseEquip((tmpBagInfo.usingequip == 1 ? true : false));
                // In Other mode chips get their up-tag cleared explicitly, and only non-chips get
                // the power comparison.
                if (property.bigtype == 3)
                {
                    tmpItem.SetUpTag(0);
                    tmpItem.IsChip(true);
                    List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                    if (tmpBagInfo.itemNum >= System.Int32.Parse(list[0].quantity))
                    {
                        tmpItem.SetEffect(true);
                    }
                    else
                    {
                        tmpItem.SetEffect(false);
                    }
                    tmpItem.SetNum(tmpBagInfo.itemNum, System.Int32.Parse(list[0].quantity));
                }
                else
                {
                    this.SetUpTag(tmpItem, tmpBagInfo.itemId);
                    tmpItem.IsChip(false);
                    tmpItem.SetEffect(false);
                }
            }
        }

        // Slots past the drawn entries are cleared. Example: 5 entries with 12 slots per page
        // clears slots 5 to 11 of page object 0.
        for (int i = curItemsCount; i < perpageCount; i++)
        {
            tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(0, i);

            tmpItem.ClearInfo();
        }

        // The selection goes back to entry 0 so that the tip and button types match the first slot
        // after a rebuild.
        this.curClickItemIndex = 0;
        this.RefreshTip();
        //派发背包刷新完成消息
        App.game.guiMgr.sendEvnet("Bag_Refresh", string.Empty);
        App.game.guiMgr.sendEvnet("Bag_InitEvent", string.Empty);
    }

    public void RefreshTip()
    {
        BagInfo tmpBagInfo = null;
        // Resolves the selected entry from the active list. When bagType matches neither mode,
        // tmpBagInfo stays null and the tip is hidden.
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(curClickItemIndex);
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(curClickItemIndex);
        }

        //如果id无效
        if (tmpBagInfo == null || tmpBagInfo.itemId == -1)
        {
            ClearTip();
            return;
        }

        //如果物品小框未打开
        if (!Bag.Instance.bagTip.TipObj.activeSelf)
        {
            Bag.Instance.bagTip.TipObj.SetActive(true);
        }

        s_item_info.s_item_info_data property = s_item_info.GetDataById(tmpBagInfo.itemId);
        // matInfo is hidden first and shown again only for an instanceid longer than one
        // character, so a one-character id counts as none.
        Bag.Instance.bagTip.matInfo.SetActive(false);
      
         if (property.instanceid.Length > 1)
        {
            matId = tmpBagInfo.itemId;
            mapId = property.instanceid;
            Bag.Instance.bagTip.matInfo.SetActive(true);
        }
 
        string tmp = App.game.multiLangMgr.GetText(property.name);
        Bag.Instance.bagTip.SetName(tmp);


        string strLevel = string.Empty;
        // The level line appears only for a requirement above 1; otherwise an empty string is
        // passed.
        if (property.requireLevel > 1)
        {
            strLevel = App.game.multiLangMgr.GetText("level", new string[] { property.requireLevel.ToString() });
        }
        Bag.Instance.bagTip.SetLevel(strLevel);

        string strCareer = string.Empty;
        if (property.bigtype == 2)
        {
            strCareer = App.game.multiLangMgr.GetText("pet");
        }
        else if (property.bigtype == 1)
        {
            // The career text is picked from requireCareer. Values outside 1 to 4 leave the line
            // empty.
            if (property.requireCareer == 1)
            {
                strCareer = App.game.multiLangMgr.GetText("career_1");
            }
            else if (property.requireCareer == 2)
            {
                strCareer = App.game.multiLangMgr.GetText("career_2");
            }
            else if (property.requireCareer == 4)
            {
                strCareer = App.game.multiLangMgr.GetText("career_3");
            }
            else if (property.requireCareer == 3)
            {
                strCareer = App.game.multiLangMgr.GetText("career_4");
            }
        }
        Bag.Instance.bagTip.SetCareer(strCareer);

        string assistTitle = App.game.multiLangMgr.GetText(property.describe2);
        Bag.Instance.bagTip.SetDescAssist(assistTitle);

        //装备属性描述
        if (property.bigtype == 1 || property.bigtype == 2)
        {
            string[] proName = null;
            string[] proValue = null;
            // properties and propertiesValue are parallel comma lists, and entry i of one pairs
            // with entry i of the other. Example: "3,7" with "120,45" produces two lines, the name
            // of property 3 followed by ":120" and the name of property 7 followed by ":45".
            if (!string.IsNullOrEmpty(property.properties))
            {
                proName = property.properties.Split(',');
                proValue = property.propertiesValue.Split(',');
            }

            string[] proNameAdd = null;
            string[] proValueAdd = null;
            if (!string.IsNullOrEmpty(property.addProperties))
            {
                proNameAdd = property.addProperties.Split(',');
                proValueAdd = property.addPropertiesValue.Split(',');
            }

            List<string> create = new List<string>();
            s_common_properties_info.s_common_properties_info_data itemProperty = null;
            if (proName != null)//本身属性
            {
                for (int i = 0; i < proName.Length; ++i)
                {
                    itemProperty = s_common_properties_info.GetDataById(int.Parse(proName[i]));
                    tmp = App.game.multiLangMgr.GetText(itemProperty.name);
                    create.Add(tmp + ":" + proValue[i]);
                }
            }

            if (proNameAdd != null)//镶嵌属性
            {
                for (int i = 0; i < proNameAdd.Length; ++i)
                {
                    itemProperty = s_common_properties_info.GetDataById(int.Parse(proNameAdd[i]));
                    tmp = App.game.multiLangMgr.GetText(itemProperty.name);
                    // Added properties are wrapped in the bag green color marker and its end
                    // marker. Base properties are written without color.
                    create.Add(CommonTools.multiLanguageColor_bagGreen + tmp + ":" + proValueAdd[i] + CommonTools.multiLanguageColor_end);
                }
            }
            Bag.Instance.bagTip.SetEquipDesc(create.ToArray());
        }
        //碎片额外信息
        else if (property.bigtype == 3)
        {
            // A chip's tip describes the item it composes into. The first compound row whose
            // frontid equals this id gives queenid, and that item supplies the assist text and
            // property lists. The career line uses the target's bigtype with the chip's own
            // requireCareer.
            List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { property.id.ToString() });
            s_item_info.s_item_info_data tmpdata = s_item_info.GetDataById(list[0].queenid);

            if (tmpdata.bigtype == 2)
            {
                strCareer = App.game.multiLangMgr.GetText("pet");
            }
            else if (tmpdata.bigtype == 1)
            {
                if (property.requireCareer == 1)
                {
                    strCareer = App.game.multiLangMgr.GetText("career_1");
                }
                else if (property.requireCareer == 2)
                {
                    strCareer = App.game.multiLangMgr.GetText("career_2");
                }
                else if (property.requireCareer == 4)
                {
                    strCareer = App.game.multiLangMgr.GetText("career_3");
                }
                else if (property.requireCareer == 3)
                {
                    strCareer = App.game.multiLangMgr.GetText("career_4");
                }
            }
            Bag.Instance.bagTip.SetCareer(strCareer);

            assistTitle = App.game.multiLangMgr.GetText(tmpdata.describe2);
            Bag.Instance.bagTip.SetDescAssist(assistTitle);

            string[] proName = null;
            string[] proValue = null;
            if (!string.IsNullOrEmpty(tmpdata.properties))
            {
                proName = tmpdata.properties.Split(',');
                proValue = tmpdata.propertiesValue.Split(',');
            }

            string[] proNameAdd = null;
            string[] proValueAdd = null;
            if (!string.IsNullOrEmpty(tmpdata.addProperties))
            {
                proNameAdd = tmpdata.addProperties.Split(',');
                proValueAdd = tmpdata.addPropertiesValue.Split(',');
            }

            List<string> create = new List<string>();
            s_common_properties_info.s_common_properties_info_data itemProperty = null;
            if (proName != null)//本身属性
            {
                for (int i = 0; i < proName.Length; ++i)
                {
                    itemProperty = s_common_properties_info.GetDataById(int.Parse(proName[i]));
                    tmp = App.game.multiLangMgr.GetText(itemProperty.name);
                    create.Add(tmp + ":" + proValue[i]);
                }
            }

            if (proNameAdd != null)//镶嵌属性
            {
                for (int i = 0; i < proNameAdd.Length; ++i)
                {
                    itemProperty = s_common_properties_info.GetDataById(int.Parse(proNameAdd[i]));
                    tmp = App.game.multiLangMgr.GetText(itemProperty.name);
                    create.Add(CommonTools.multiLanguageColor_bagGreen + tmp + ":" + proValueAdd[i] + CommonTools.multiLanguageColor_end);
                }
            }
            Bag.Instance.bagTip.SetEquipDesc(create.ToArray());
        }
        else
        {
            // Any other bigtype shows describe1, plus describe3 when it is not zero.
            string desc = App.game.multiLangMgr.GetText(property.describe1);
            string target = string.Empty;
            if (property.describe3 != 0)
            {
                target = App.game.multiLangMgr.GetText(property.describe3);
            }
            Bag.Instance.bagTip.SetDesc(desc, target);
        }

        string[] decomposition = null;
        if (!string.IsNullOrEmpty(property.decomposition))
        {
            decomposition = property.decomposition.Split(',');
        }

        string[] giftSum = null;
        if (!string.IsNullOrEmpty(property.giftSum))
        {
            giftSum = property.giftSum.Split(',');
        }
        string useName = string.Empty;
        // The decomposition preview walks the packet ids and their items and stops after maxIndex
        // entries in total. index1 advances in the inner loop header, so the cap counts items, not
        // packets. Items in packet data are separated by semicolons and their fields by commas.
        // Example: "5,1001,50,2;2,0,100,300" yields the name of item 1001 followed by "X2", and
        // the coin text followed by "X300".
        if (decomposition != null && decomposition.Length > 0)
        {
            useName = App.game.multiLangMgr.GetText("decompose_get_item");

            int maxIndex = 2;
            string packetData = string.Empty;
            int itemPacketId = 0;
            int index1 = 0;
            List<string> items = new List<string>();
            for (int i = 0; i < decomposition.Length && index1 < maxIndex; ++i)
            {
                itemPacketId = int.Parse(decomposition[i]);
                packetData = CommonTools.GetDropPacketData(itemPacketId);
                string[] packetItems = packetData.Split(';');
                for (int j = 0; j < packetItems.Length && index1 < maxIndex; ++j, ++index1)
                {
                    //类型;数据;概率配置;数量
                    string[] cData = packetItems[j].Split(',');
                    tmp = this.GetPacketItemName(int.Parse(cData[0]), int.Parse(cData[1]));
                    items.Add(tmp + "X" + cData[3]);
                }
            }
            Bag.Instance.bagTip.SetUseItems(items.ToArray());
            // A decomposable entry gets only button 1, bound to decompose. Button 0 may be
            // re-enabled by the bigtype pass below.
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("decompose"));
            this.btn0Type = BagFrame.btnTypeE.none;
            this.btn1Type = BagFrame.btnTypeE.decompose;
        }
        else if (giftSum != null && giftSum.Length > 0)
        {
            useName = string.Empty;

            int maxIndex = 0;
            string packetData = string.Empty;
            int itemPacketId = 0;
            int index1 = 0;
            List<string> items = new List<string>();
            for (int i = 0; i < giftSum.Length && index1 < maxIndex; ++i)
            {
                itemPacketId = int.Parse(giftSum[i]);
                packetData = CommonTools.GetDropPacketData(itemPacketId);
                string[] packetItems = packetData.Split(';');
                for (int j = 0; j < packetItems.Length && index1 < maxIndex; ++j, ++index1)
                {
                    //类型;数据;概率配置;数量
                    string[] cData = packetItems[j].Split(',');
                    tmp = this.GetPacketItemName(int.Parse(cData[0]), int.Parse(cData[1]));
                    items.Add(tmp + "X" + cData[3]);
                }
            }
            Bag.Instance.bagTip.SetUseItems(items.ToArray());
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("use"));
            this.btn0Type = BagFrame.btnTypeE.none;
            this.btn1Type = BagFrame.btnTypeE.use;
        }
        else if (property.bigtype == 18)
        {
            Bag.Instance.bagTip.SetCleanUseItems();
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            this.btn0Type = BagFrame.btnTypeE.none;
            if (HomelandFrame.Instance == null)
            {
                Bag.Instance.bagTip.SetBtnEnable(1, false);
                this.btn1Type = BagFrame.btnTypeE.none;
            }
            else
            {
                Bag.Instance.bagTip.SetBtnEnable(1, true);
                Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("use"));
                this.btn1Type = BagFrame.btnTypeE.useseed;
            }
        }
        else if (property.goldSale > 0)
        {
            useName = App.game.multiLangMgr.GetText("sell_get_item");

            Bag.Instance.bagTip.SetSellVal(property.goldSale);
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("sell"));
            this.btn0Type = BagFrame.btnTypeE.none;
            this.btn1Type = BagFrame.btnTypeE.sell;
        }
        else
        {
            //不显示
            Bag.Instance.bagTip.SetCleanUseItems();
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            Bag.Instance.bagTip.SetBtnEnable(1, false);
            this.btn0Type = BagFrame.btnTypeE.none;
            this.btn1Type = BagFrame.btnTypeE.none;
        }
        Bag.Instance.bagTip.SetUseName(useName);
        //将替换btn0
        if (property.bigtype == 1 || property.bigtype == 2)
        {
            this.btn0Type = BagFrame.btnTypeE.wear;
            Bag.Instance.bagTip.SetBtnEnable(0, true);
            Bag.Instance.bagTip.SetBtnLab(0, App.game.multiLangMgr.GetText("wear"));
        }
        else if (property.bigtype == 6)
        {
            Bag.Instance.bagTip.SetBtnEnable(0, true);
            Bag.Instance.bagTip.SetBtnLab(0, App.game.multiLangMgr.GetText("strength"));
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("compose"));
            this.btn0Type = BagFrame.btnTypeE.strength;
            this.btn1Type = BagFrame.btnTypeE.compose;
        }
        else if (property.bigtype == 8)
        {
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("change"));
            this.btn1Type = BagFrame.btnTypeE.change;
        }
        else if (property.bigtype == 11)
        {
            Bag.Instance.bagTip.SetBtnEnable(0, true);
            Bag.Instance.bagTip.SetBtnLab(0, App.game.multiLangMgr.GetText("inlay"));
            Bag.Instance.bagTip.SetBtnEnable(1, true);
            Bag.Instance.bagTip.SetBtnLab(1, App.game.multiLangMgr.GetText("compose"));
            this.btn0Type = BagFrame.btnTypeE.inlay;
            this.btn1Type = BagFrame.btnTypeE.compose;
        }
        else if (property.bigtype == 3)
        {
            Bag.Instance.bagTip.SetBtnEnable(0, true);
            Bag.Instance.bagTip.SetBtnLab(0, App.game.multiLangMgr.GetText("compose"));
            this.btn0Type = BagFrame.btnTypeE.compose;
        }

        // For an entry in use, both buttons are disabled but btn0Type and btn1Type keep the values
        // set above.
        if (tmpBagInfo.usingequip == 1)
        {
            Bag.Instance.bagTip.SetBtnEnable(0, false);
            Bag.Instance.bagTip.SetBtnEnable(1, false);
        }
    }

    /// <summary>
    /// Maps a drop packet reward type to its display text. Type 5 looks up the item name by id, and
    /// type 17 picks a text by itemId 18 to 22. Unknown types, and type 17 with any other id, fall
    /// through to an empty string.
    /// </summary>
    private string GetPacketItemName(int type, int itemId)
    {
        switch (type)
        {
            case 1://直接获得：经验值
                return App.game.multiLangMgr.GetText("exp");
            case 2://直接获得：金币
                return App.game.multiLangMgr.GetText("coin");
            case 3://直接获得：点券
            // Types 3 and 4 share one text.
            case 4://直接获得：礼券
                return App.game.multiLangMgr.GetText(10238);
            case 5://直接获得：道具
                {
                    s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
                    return App.game.multiLangMgr.GetText(itemInfo.name);
                }
            case 6://直接获得：荣誉
                return App.game.multiLangMgr.GetText("honour");
            case 7://直接获得：贡献点
                return App.game.multiLangMgr.GetText(10239);
            case 8://直接获得：帮会资金
                return App.game.multiLangMgr.GetText(10240);
            case 9://直接获得：忠诚值
                return App.game.multiLangMgr.GetText(10241);
            case 10://直接获得：神七令
                return App.game.multiLangMgr.GetText("bag_seven_word");
            case 11:
                return App.game.multiLangMgr.GetText(10242);
            case 12://卡牌
                return App.game.multiLangMgr.GetText("card");
            case 13://宠物
                return App.game.multiLangMgr.GetText("pet");
            case 14:
                return App.game.multiLangMgr.GetText(10292);
            case 16:
                return App.game.multiLangMgr.GetText("spar");
            case 17:
                {
                    switch (itemId)
                    {
                        case 18:
                            return App.game.multiLangMgr.GetText(10332);
                        case 19:
                            return App.game.multiLangMgr.GetText(202054);
                        case 20:
                            return App.game.multiLangMgr.GetText(10315);
                        case 21:
                            return App.game.multiLangMgr.GetText(10316);
                        case 22:
                            return App.game.multiLangMgr.GetText(1500);
                    }
                }
                break;
        }
        return string.Empty;//无对应类型	
    }

    public void ResponseSellItem()
    {
        // Reads the selected entry's current count from the active list after a sale.
        BagInfo tmpBagInfo = null;
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(curClickItemIndex);
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(curClickItemIndex);
        }

        BagItem tmpItem = null;
        // The icon is touched only when the clicked page is still the one shown. If the user paged
        // away, tmpItem stays null and only the final page refill redraws.
        if (Bag.Instance.bagObjsController.CurClickItemPageNum == Bag.Instance.bagObjsController.curPageNum)//判断删除页是否为当前页面
        {
            tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.CurClickItemIndex);    //获得图标对象
        }

        if (null != tmpItem)
        {
            tmpItem.SetNum(tmpBagInfo.itemNum, 0);
        }

        // A count of zero turns the entry into the -1 empty marker, clears the icon and hides the
        // tip, so later fills and tips treat the slot as empty.
        if (tmpBagInfo.itemNum == 0)
        {
            if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
            {
                ModulBagMgr.Instance.SetAllBagItemIdByIndex(curClickItemIndex, -1);
            }
            else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
            {
                ModulBagMgr.Instance.SetCurBagItemIdByIndex(curClickItemIndex, -1);
            }
            if (null != tmpItem)
            {
                tmpItem.ClearInfo();
            }
            this.ClearTip();
        }
        else if (tmpBagInfo.bigtype == 3)//合成碎片显示更新，否则显示发生错乱
        {
            if (null != tmpItem)
            {
                List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                if (tmpBagInfo.itemNum >= System.Int32.Parse(list[0].quantity))
                {
                    tmpItem.SetEffect(true);
                }
                else
                {
                    tmpItem.SetEffect(false);
                }
                tmpItem.SetNum(tmpBagInfo.itemNum, System.Int32.Parse(list[0].quantity));
            }
        }
        // The page refill runs in every case, after the manager's AddRoleEquip call.
        ModulBagMgr.Instance.AddRoleEquip();
        this.FillPageItem(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.curPageNum);
    }

    public void ResponseDecomposeGreen()
    {
        this.RefreshBag(string.Empty);
    }

    public void ResponseDecomposeBlue()
    {
        this.RefreshBag(string.Empty);
    }

    #region 循环报时回调
    /// <summary>
    /// pageIndex picks the page object to draw into, and pageItemNum picks which page of the list
    /// to show. The first entry is pageItemNum * perpageCount. Example: page number 2 with 12 per
    /// page draws entries 24 to 35 into slots 0 to 11. A null entry or a zero count clears the
    /// slot.
    /// </summary>
    public void FillPageItem(int pageIndex, int pageItemNum)
    {

        BagItem tmpItem = null;
        BagInfo tmpBagInfo = null;
        s_item_info.s_item_info_data property = null;

        //获得背包item的index
        int perpageCount = Bag.Instance.bagObjsController.GetPerpageCount();
        int index = pageItemNum * perpageCount;

        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            for (int i = 0; i < perpageCount; i++)
            {
                tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(pageIndex, i);
                
                tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(index);
                if (tmpBagInfo == null || tmpBagInfo.itemNum == 0)
                {
                    tmpItem.ClearInfo();
                }
                else
                {

                    property = s_item_info.GetDataById(tmpBagInfo.itemId);
                    tmpItem.SetIcon(property.icon);
                    tmpItem.SetNum(tmpBagInfo.itemNum, 0);
                    tmpItem.SetQuality(property.quality);
                    if (tmpBagInfo.bigtype == 1 || tmpBagInfo.bigtype == 2)
                        tmpItem.rareIcon.gameObject.SetActive(true);
                    if (Bag.Instance.bagObjsController.curPageNum == 0)
                    {
                        tmpItem.usingEquipIcon.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        tmpItem.usingEquipIcon.transform.localScale = Vector3.zero;
                    }
                    if (tmpBagInfo.bigtype == 3)
                    {
                        tmpItem.SetUpTag(0);
                        tmpItem.IsChip(true);
                        List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                        if (tmpBagInfo.itemNum >= System.Int32.Parse(list[0].quantity))
                        {
                            tmpItem.SetEffect(true);
                        }
                        else
                        {
                            tmpItem.SetEffect(false);
                        }
                        tmpItem.SetNum(tmpBagInfo.itemNum, System.Int32.Parse(list[0].quantity));
                    }
                    else
                    {
                        this.SetUpTag(tmpItem, tmpBagInfo.itemId);
                        tmpItem.IsChip(false);
                        tmpItem.SetEffect(false);
                    }

                }
                // index advances for every slot, cleared ones included, so slot i always maps to
                // the first entry plus i.
                ++index;
            }
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            for (int i = 0; i < perpageCount; i++)
            {
                tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(pageIndex, i);
              
                tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(index);
                if (tmpBagInfo == null || tmpBagInfo.itemNum == 0)
                {
                    tmpItem.ClearInfo();
                }
                else
                {
                    property = s_item_info.GetDataById(tmpBagInfo.itemId);
                    tmpItem.SetIcon(property.icon);
                    tmpItem.SetNum(tmpBagInfo.itemNum, 0);
                    tmpItem.SetQuality(property.quality);
                    if (tmpBagInfo.bigtype == 1 || tmpBagInfo.bigtype == 2)
                        tmpItem.rareIcon.gameObject.SetActive(true);
                    if (Bag.Instance.bagObjsController.curPageNum == 0)
                    {
                        tmpItem.usingEquipIcon.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        tmpItem.usingEquipIcon.transform.localScale = Vector3.zero;
                    }
                    if (tmpBagInfo.bigtype == 3)
                    {
                        tmpItem.SetUpTag(0);
                        tmpItem.IsChip(true);
                        List<s_compound_info.s_compound_info_data> list = s_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" }, new string[] { tmpBagInfo.itemId.ToString() });
                        if (tmpBagInfo.itemNum >= System.Int32.Parse(list[0].quantity))
                        {
                            tmpItem.SetEffect(true);
                        }
                        else
                        {
                            tmpItem.SetEffect(false);
                        }
                        tmpItem.SetNum(tmpBagInfo.itemNum, System.Int32.Parse(list[0].quantity));
                    }
                    else
                    {
                        // Non-chips get the power comparison tag, while chips get tag 0 above.
                        this.SetUpTag(tmpItem, tmpBagInfo.itemId);
                        tmpItem.IsChip(false);
                        tmpItem.SetEffect(false);
                    }
                }
                ++index;
            }
        } 
    }
    #endregion

    /// <summary>
    /// After an item is used, the icon and tip are cleared if the used entry's count is zero. Items
    /// gained from the use are then merged into the active list, reusing the first -1 hole before
    /// appending. Finally the used entry becomes -1 if its count is zero and the current page is
    /// redrawn.
    /// </summary>
    public void ResponseUseItem()
    {
        BagItem tmpItem = null;
        if (Bag.Instance.bagObjsController.CurClickItemPageNum == Bag.Instance.bagObjsController.curPageNum)
        {
            tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.CurClickItemIndex);
        }

        BagInfo tmpBagInfo = null;
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(curClickItemIndex);
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(curClickItemIndex);
        }

        // Chip mode is decided by the used item's bigtype, not by the items that were gained.
        bool isADDChip = false;
        if (tmpBagInfo.bigtype == 3)
        {
            isADDChip = true;
        }

        if (tmpBagInfo.itemNum == 0)
        {
            if (null != tmpItem)
            {
                tmpItem.ClearInfo();
            }
            this.ClearTip();
        }

        //整理被使用的物品
        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            int itemsAddCount = ModulBagMgr.Instance.GetAddBagItemsCount();
            int curItemsCount = ModulBagMgr.Instance.GetAllBagItemsCount();
            List<int> addItems = new List<int>();

            int itemId = 0;
            int indexCount = 0;
            BagInfo curBagInfo = null;
            int firstIndexSpace = -1;
            for (int i = 0; i < itemsAddCount; i++)
            {
                itemId = ModulBagMgr.Instance.GetAddBagItemIdByIndex(i);

                indexCount = 0;
                firstIndexSpace = -1;
                // Searches the list for the gained id while remembering the first -1 hole.
                // Example: with list [A, -1, B], gaining C fills index 1, while gaining A finds
                // index 0 and changes nothing.
                for (; indexCount < curItemsCount; ++indexCount)
                {
                    curBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(indexCount);
                    if (curBagInfo.itemId == itemId)
                    {
                        // Each ChipClick moves the selection and the page, so with several gained
                        // chips the last one processed stays selected.
                        if (isADDChip && isCompose)
                        {
                            this.curClickItemIndex = indexCount;
                            this.ChipClick();
                        }
                        break;
                    }
                    else
                    {
                        if (firstIndexSpace == -1 && curBagInfo.itemId == -1)
                        {
                            firstIndexSpace = indexCount;
                        }
                    }
                }

                // Reaching the end without a break means the id is not in the list yet.
                if (indexCount == curItemsCount)
                {
                    if (firstIndexSpace != -1)
                    {
                        ModulBagMgr.Instance.ReplaceAllBagItemFromBag(firstIndexSpace, itemId);
                        if (isADDChip && isCompose)
                        {
                            this.curClickItemIndex = firstIndexSpace;
                            this.ChipClick();
                        }
                    }
                    else
                    {
                        addItems.Add(itemId);
                    }
                }
            }
            // Appending happens in one call after the loop, so a gained id that finds no hole is
            // collected here and added in a single batch.
            ModulBagMgr.Instance.AddAllBagItemFromBag(addItems.ToArray());
            //显示添加item的效果
            int addCount = curItemsCount + addItems.Count;
            for (int i = curItemsCount; i < addCount; i++)
            {
                if (isADDChip && isCompose)
                {
                    this.curClickItemIndex = i;
                    this.ChipClick();
                }
            }
            // The entry is read again at curClickItemIndex, which ChipClick may have moved, before
            // the zero-count check.
            tmpBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(curClickItemIndex);
            if (tmpBagInfo.itemNum == 0)
            {
                ModulBagMgr.Instance.SetAllBagItemIdByIndex(curClickItemIndex, -1);
            }
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            // Other mode first calls AddBagPickCur and then runs the same merge. It uses the count
            // returned by AddCurBagItemFromBag, so only entries actually added are chip-clicked.
            ModulBagMgr.Instance.AddBagPickCur();

            int itemsAddCount = ModulBagMgr.Instance.GetAddBagItemsCount();
            int curItemsCount = ModulBagMgr.Instance.GetCurBagItemsCount();
            List<int> addItems = new List<int>();
            int itemId = 0;
            int indexCount = 0;
            BagInfo curBagInfo = null;
            int firstIndexSpace = -1;
            for (int i = 0; i < itemsAddCount; i++)
            {
                itemId = ModulBagMgr.Instance.GetAddBagItemIdByIndex(i);

                indexCount = 0;
                firstIndexSpace = -1;
                for (; indexCount < curItemsCount; ++indexCount)
                {
                    curBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(indexCount);
                    if (curBagInfo.itemId == itemId)
                    {
                        if (isADDChip && isCompose)
                        {
                            this.curClickItemIndex = indexCount;
                            this.ChipClick();
                        }
                        break;
                    }
                    else
                    {
                        if (firstIndexSpace == -1 && curBagInfo.itemId == -1)
                        {
                            firstIndexSpace = indexCount;
                        }
                    }
                }

                if (indexCount == curItemsCount)
                {
                    if (firstIndexSpace != -1)
                    {
                        ModulBagMgr.Instance.ReplaceCurBagItemFromBag(firstIndexSpace, itemId);
                        if (isADDChip && isCompose)
                        {
                            this.curClickItemIndex = firstIndexSpace;
                            this.ChipClick();
                        }
                    }
                    else
                    {
                        addItems.Add(itemId);
                    }
                }
            }

            int addCount = ModulBagMgr.Instance.AddCurBagItemFromBag(addItems.ToArray());
            //显示添加item的效果
            addCount += curItemsCount;
            for (int i = curItemsCount; i < addCount; i++)
            {
                if (isADDChip && isCompose)
                {
                    this.curClickItemIndex = i;
                    this.ChipClick();
                }
            }
            tmpBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(curClickItemIndex);
            if (tmpBagInfo.itemNum == 0)
            {
                ModulBagMgr.Instance.SetCurBagItemIdByIndex(curClickItemIndex, -1);
            }
        }

        ModulBagMgr.Instance.AddRoleEquip();
        this.FillPageItem(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.curPageNum);
    }

    /// <summary>
    /// After a wear is confirmed, the clicked entry's count is updated or the entry is emptied. The
    /// slot's previously worn id is looked up, the newly worn id is recorded for that slot, and the
    /// old item is put back into the list if it is not already there, filling the first -1 hole or
    /// appending.
    /// </summary>
    public void ResponseWear()
    {
        BagItem tmpItem = null;
        if (Bag.Instance.bagObjsController.CurClickItemPageNum == Bag.Instance.bagObjsController.curPageNum)
        {
            tmpItem = Bag.Instance.bagObjsController.GetCurPageItemByIndex(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.CurClickItemIndex);
        }
        int perpageCount = Bag.Instance.bagObjsController.GetPerpageCount();

        if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All)
        {
            //实现格子物品的替换效果
            //得到根据当前点击得到原来的物品index和id

            BagInfo firstBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(curClickItemIndex);//原始info
            int firstItemId = firstBagInfo.itemId;

            // A zero count means the worn item left the list, so its entry becomes -1.
            if (firstBagInfo.itemNum == 0)
            {
                if (null != tmpItem)
                {
                    tmpItem.ClearInfo();
                }
                this.ClearTip();

                ModulBagMgr.Instance.SetAllBagItemIdByIndex(curClickItemIndex, -1);
            }
            else
            {
                if (null != tmpItem)
                {
                    tmpItem.SetNum(firstBagInfo.itemNum, 0);
                }
            }

            //a b类型相同，查找背包中原角色itemId
            //根据a b类型查找他们在背包中的index并替换（注意，这个方法是当前页替换，如果要做精确，应该按照当前点击的item index替换）
            int extraBagItemId = ModulBagMgr.Instance.GetItemIdByType(firstBagInfo.bigtype, firstBagInfo.smalltype);
            BagInfo extraBagInfo = null;
            int curItemsCount = ModulBagMgr.Instance.GetAllBagItemsCount();
            int indexCount = 0;
            int firstIndexSpace = -1;
            // extraBagItemId is the id worn before this call, because the slot record is updated
            // only after the search. Example: wearing S over T with T missing and a hole at index
            // 4 puts T at index 4.
            for (; indexCount < curItemsCount; ++indexCount)
            {
                extraBagInfo = ModulBagMgr.Instance.GetAllBagItemByIndex(indexCount);
                if (extraBagInfo.itemId == extraBagItemId)
                {
                    break;
                }
                else
                {
                    if (firstIndexSpace == -1 && extraBagInfo.itemId == -1)
                    {
                        firstIndexSpace = indexCount;
                    }
                }
            }

            // Recording the new id only after the search keeps the lookup above pointing at the
            // old item.
            ModulBagMgr.Instance.SetItemIdByType(firstBagInfo.bigtype, firstBagInfo.smalltype, firstItemId);

            List<int> addItems = new List<int>();
            // When the old id was already present the loop broke early, so nothing is replaced or
            // added.
            if (indexCount == curItemsCount)
            {
                if (firstIndexSpace != -1)
                {
                    ModulBagMgr.Instance.ReplaceAllBagItemFromBag(firstIndexSpace, extraBagItemId);
                }         
                else
                {
                    addItems.Add(extraBagItemId);
                }
            }
            ModulBagMgr.Instance.AddAllBagItemFromBag(addItems.ToArray());
        }
        else if (ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.Other)
        {
            BagInfo firstBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(curClickItemIndex);//原始info
            int firstItemId = firstBagInfo.itemId;

            if (firstBagInfo.itemNum == 0)
            {
                if (null != tmpItem)
                {
                    tmpItem.ClearInfo();
                }
                this.ClearTip();
                ModulBagMgr.Instance.SetCurBagItemIdByIndex(curClickItemIndex, -1);
            }
            else
            {
                if (null != tmpItem)
                {
                    tmpItem.SetNum(firstBagInfo.itemNum, 0);
                }
            }

            //a b类型相同，查找背包中原角色itemId
            //根据a b类型查找他们在背包中的index并替换（注意，这个方法是当前页替换，如果要做精确，应该按照当前点击的item index替换）
            int extraBagItemId = ModulBagMgr.Instance.GetItemIdByType(firstBagInfo.bigtype,firstBagInfo.smalltype);
            BagInfo extraBagInfo = null;
            int curItemsCount = ModulBagMgr.Instance.GetCurBagItemsCount();
            int indexCount = 0;
            int firstIndexSpace = -1;
            for (; indexCount < curItemsCount; ++indexCount)
            {
                extraBagInfo = ModulBagMgr.Instance.GetCurBagItemByIndex(indexCount);
                if (extraBagInfo.itemId == extraBagItemId)
                {
                    break;
                }
                else
                {
                    if (firstIndexSpace == -1 && extraBagInfo.itemId == -1)
                    {
                        firstIndexSpace = indexCount;
                    }
                }
            }

            // Same order as in All mode: the slot record is updated after the search for the old
            // id.
            ModulBagMgr.Instance.SetItemIdByType(firstBagInfo.bigtype, firstBagInfo.smalltype, firstItemId);

            List<int> addItems = new List<int>();
            if (indexCount == curItemsCount)
            {
                if (firstIndexSpace != -1)
                {
                    ModulBagMgr.Instance.ReplaceCurBagItemFromBag(firstIndexSpace, extraBagItemId);
                }
                else
                {
                    addItems.Add(extraBagItemId);
                }
            }
            ModulBagMgr.Instance.AddCurBagItemFromBag(addItems.ToArray());
        }

        // The tip and the current page are redrawn from the updated list.
        this.RefreshTip();
        this.FillPageItem(Bag.Instance.bagObjsController.curPageIndex, Bag.Instance.bagObjsController.curPageNum);
    }

    public void ResponseSynthesise()
    {
    }

    /// <summary>
    /// Only the tip object is hidden; btn0Type and btn1Type keep their last values.
    /// </summary>
    private void ClearTip()
    {
        Bag.Instance.bagTip.TipObj.SetActive(false);
    }

    //根据itemId得到背包对应的页数
    public int GetPageIndexById(int itemId)
    {
        // The index comes from BagMgr, not from ModulBagMgr's active list. Example: index 29 with
        // 12 slots per page gives page 29 / 12 = 2.
        int index = BagMgr.Instance.GetIndexById(itemId);
        int pageCount = Bag.Instance.bagObjsController.GetPerpageCount();

        return index / pageCount;
    }


    //根据itemId得到此页对应的item索引
    public int GetItemIndexById(int itemId)
    {
        // Same index as above, reduced to the slot within its page. Example: 29 % 12 = 5.
        int index = BagMgr.Instance.GetIndexById(itemId);
        int pageCount = Bag.Instance.bagObjsController.GetPerpageCount();

        return index % pageCount;
    }

    public void ManualChangePageById(int itemId)
    {
        // Moves the slot controller to the page computed from BagMgr's index for the item.
        int pageNum = this.GetPageIndexById(itemId);
        Bag.Instance.bagObjsController.ManualMoveToPage(pageNum);
    }

    private void SetUpTag(BagItem bagItem, int itemId)
    {
        s_item_info.s_item_info_data property = s_item_info.GetDataById(itemId);
        // Power of what is worn in the same bigtype and smalltype slot.
        int power =ModulBagMgr.Instance.GetPowerByType(property.bigtype, property.smalltype);
        // Only bigtype 1 compares power. Tag 1 means the item is stronger than the worn one, 2
        // means weaker and 0 means equal. Example: fighting 500 against worn 420 gives tag 1.
        // Every other bigtype gets tag 0.
        if (property.bigtype == 1)
        {
            if (property.fighting > power)
            {
                bagItem.SetUpTag(1);
            }
            else if (property.fighting < power)
            {
                bagItem.SetUpTag(2);
            }
            else
            {
                bagItem.SetUpTag(0);
            }
        }
        else
        {
            bagItem.SetUpTag(0);
        }
    }

    /// <summary>
    /// Used by ResponseUseItem to select a gained chip after curClickItemIndex has been set.
    /// </summary>
    public void ChipClick()
    {
        //刷新数据信息
        this.RefreshTip();

        //表现效果
        int perpageCount = Bag.Instance.bagObjsController.GetPerpageCount();
        // The page and slot are split out of the absolute index. Example: index 29 with 12 per
        // page gives page 2 and slot 5. curPageNum is set directly before the click effect is
        // played.
        Bag.Instance.bagObjsController.curPageNum = curClickItemIndex / perpageCount;
        Bag.Instance.bagObjsController.CurClickItemPageNum = Bag.Instance.bagObjsController.curPageNum;
        Bag.Instance.bagObjsController.CurClickItemIndex = curClickItemIndex % perpageCount;
        Bag.Instance.bagObjsController.ClickEffect();
    }
}
}
