/*
 * Shows the stamina item panel. UpdateItems reads a comma-separated list of item ids from config
 * and fills one StaminaTips slot per id with icon, name, owned count, quality and effect. It also
 * tags every button in the slot with the id, so the use and tooltip handlers get it back as their
 * message. StaminaTips_Use records curItemId before sending a use of one item, and UpdateItem
 * later refreshes just that slot's count.
 */
using System;

namespace Seed
{
    internal class StaminaTipsFrame : GUIFrame
    {
        public static StaminaTipsFrame Instance = null;

        /// <summary>
        /// Last item id sent for use; UpdateItem finds the slot to refresh through it.
        /// </summary>
        public int curItemId;

        #region Register/UnRegister
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<StaminaTipsFrame>("StaminaTips");
            // With isShow true the frame is registered and shown at once; otherwise only
            // registered.
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("StaminaTips", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("StaminaTips", false);
        }
        #endregion
        #region Register/UnRegisterEvents
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("StaminaTips_Use", StaminaTips_Use);
            App.game.guiMgr.RegisterEvent("StaminaTips_Tooltips", StaminaTips_Tooltips);
            App.game.guiMgr.RegisterEvent("StaminaTips_Close", StaminaTips_Close);
            App.game.guiMgr.RegisterCloseEvent("StaminaTips", StaminaTips_Close);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("StaminaTips_Use");
            App.game.guiMgr.UnRegisterEvent("StaminaTips_Tooltips");
            App.game.guiMgr.UnRegisterEvent("StaminaTips_Close");
            App.game.guiMgr.UnRegisterCloseEvent("StaminaTips");
            Instance = null;
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("StaminaTips");
            UnRegister();
        }
        #endregion

        public override void Start()
        {
            base.Start();
            UpdateItems();
        }

        public override void Update()
        {
            base.Update();
        }

        public void UpdateItems()
        {
            // Position i in this config list is slot i; an id with no item info is skipped and
            // leaves that slot unchanged.
            string config = SysDef.GetConfig("gift_stamina_elixir_of_life");
            string[] items = config.Split(new char[] { ',' });
            for (int i = 0; i < items.Length; ++i)
            {
                int itemId = int.Parse(items[i]);
                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
                if (itemInfo != null)
                {
                    var item = StaminaTips.Instance.GetItemByIndex(i);
                    if (item != null)
                    {
                        item.gameObject.SetActive(true);
                        int itemNum = BagMgr.Instance.GetItemNumById(itemId);
                        item.itemId = itemId;
                        item.icon.SetTexture(itemInfo.icon);
                        item.itemname.text = App.game.multiLangMgr.GetText(itemInfo.name);
                        item.num.text = itemNum.ToString();
                        item.SetQuality(itemInfo.quality);
                        item.SetEffect(GetEffectIndex(itemInfo.quality));
                        // This only disables the button; a nonzero count leaves the button state
                        // as it was.
                        if (itemNum == 0)
                        {
                            item.evt.ButtonEnable = false;
                        }
                        NGUIButtonEvent[] evt = item.GetComponentsInChildren<NGUIButtonEvent>();
                        for (int j = 0; j < evt.Length; j++)
                        {
                            // Each button's tag carries the item id, which arrives as the message
                            // string in StaminaTips_Use and StaminaTips_Tooltips.
                            evt[j].Tag = itemId.ToString();
                        }
                    }
                }
            }
        }

        public void UpdateItem()
        {
            var item = StaminaTips.Instance.GetItemById(curItemId);
            if (item != null)
            {
                item.gameObject.SetActive(true);
                int itemNum = BagMgr.Instance.GetItemNumById(curItemId);
                // A count that has dropped to zero after use disables the slot's button; the count
                // label is updated either way.
                if (itemNum == 0)
                {
                    item.evt.ButtonEnable = false;
                }
                item.num.text = itemNum.ToString();
            }
        }

        void StaminaTips_Use(string param)
        {
            // int.Parse throws on a tag that is not numeric; ids of zero or less send nothing.
            int itemId = int.Parse(param);
            if (itemId > 0)
            {
                curItemId = itemId;
                // Stores the id before sending so UpdateItem can refresh the right slot
                // afterwards.
                MsgUserInfo.SendUseItem(itemId, 1);
            }
        }

        void StaminaTips_Tooltips(string param)
        {
            int itemId = int.Parse(param);
            if (itemId > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemId, 5);
            }
        }

        void StaminaTips_Close(string param)
        {
            App.game.guiMgr.CloseFrame("StaminaTips");
            UnRegister();
        }

        public int GetEffectIndex(int quality)
        {
            int effectIndex = 0;
            // Maps quality to an effect slot: normal, green and unlisted values give 0, blue 4,
            // purple 3, orange 2 and yellow 1.
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    effectIndex = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.green:
                    effectIndex = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    effectIndex = 4;
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
                    effectIndex = 3;
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    effectIndex = 2;
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    effectIndex = 1;
                    break;
                default:
                    effectIndex = 0;
                    break;
            }
            return effectIndex;
        }
    }
}
