/*
 * Runs the jewel upgrade dialog for one socket of a role or pet equipment piece. Init must run
 * first. It records the target equipment and socket, fills the dialog from s_item_info and looks
 * up the result item id (queenid) in s_compound_info. The upgrade button sends those stored values
 * through MsgEquipment. ResponseJewelUp then writes queenid into the matching socket of the cached
 * EquipInfo, refreshes EquipmentFrame and closes. The background click, the close button and the
 * GUI close event all close and unregister the frame.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    //玉石升级
    class EquipJewelUpFrame : GUIFrame
    {
        #region 标准接口
        public static EquipJewelUpFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<EquipJewelUpFrame>("EquipJewelUp");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("EquipJewelUp", false);

        }

        public EquipJewelUpFrame()
        {
        }

        #endregion

        #region Override
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("EquipJewelUp_ClickBg", EquipJewelUp_ClickBg);
            App.game.guiMgr.RegisterEvent("Equip_Jewel_Close", Equip_Jewel_Close);
            App.game.guiMgr.RegisterEvent("Equip_Jewel_Up", Equip_Jewel_Up);
            // The GUI manager's close event reuses the close-button handler, so every close path
            // also unregisters the frame.
            App.game.guiMgr.RegisterCloseEvent("EquipJewelUp", Equip_Jewel_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("EquipJewelUp_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Equip_Jewel_Close");
            App.game.guiMgr.UnRegisterEvent("Equip_Jewel_Up");
            App.game.guiMgr.UnRegisterCloseEvent("EquipJewelUp");
        }

        public override void Start()
        {
            base.Start();
        }

      
        public override void Update()
        {
            base.Update();
        }

    
        #endregion

        //角色装备索引或宠物装备索引
        private int mPosition = -1;                                  
        //装备的索引
        private int mEquipIndex = -1;

        /// <summary>
        /// Selects between the role and pet equipment lookups in ResponseJewelUp.
        /// </summary>
        private bool mIsRole = false;

        /// <summary>
        /// Item id of the jewel the upgrade produces. Init sets it, and ResponseJewelUp writes it
        /// into the socket. It stays -1 until Init runs.
        /// </summary>
        public int queenid = -1;

        /// <summary>
        /// Socket position that ResponseJewelUp compares with each jewel's pos.
        /// </summary>
        private int mPositionIndex = -1;

        public void Init(int equipIndex, int itemId, bool isRole, int position, int positionIndex)
        {
            mEquipIndex = equipIndex;
            mIsRole = isRole;
            mPosition = position;
            mPositionIndex = positionIndex;

            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(itemId);
            
            EquipJewelUp.Instance.SetQuality(itemData.quality);
            EquipJewelUp.Instance.Icon.SetTexture(itemData.icon);
            EquipJewelUp.Instance.Namelabel.text = App.game.multiLangMgr.GetText(itemData.name);
                     
            int ownNums = BagMgr.Instance.GetItemNumById(itemId);
            // Finds compound recipes whose source item is this jewel. Only the first match is
            // used, so tempList[0] throws if the query returns nothing.
            List<s_compound_info.s_compound_info_data> tempList = s_compound_info.GetDataByQuery(
                new string[]{"frontid"}, 
                new string[] { "==" }, 
                new string[] { itemId.ToString() });

            // Shows the owned count over recipe quantity minus one. For example, 5 owned with
            // quantity "3" gives "5/2". Quantity must parse as an integer.
            EquipJewelUp.Instance.CostNumLab.text = ownNums.ToString() + "/" + (Int32.Parse(tempList[0].quantity) - 1).ToString();

            queenid = tempList[0].queenid;
        }

        private void EquipJewelUp_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("EquipJewelUp");
            UnRegister();
        }

        void Equip_Jewel_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("EquipJewelUp");
            UnRegister();
        }

        void Equip_Jewel_Up(string msg)
        { 
            //发送消息
            MsgEquipment.SendSynthesisStone(mIsRole,mPosition,mPositionIndex,queenid);
        }

        public void ResponseJewelUp()
        {
            //更新数据统一处理
            EquipInfo iteminfo = null;

            if (mIsRole)
            {
                iteminfo = EquipMgr.Instance.GetRoleEquipInfoByIndex(mEquipIndex);
            }
            else
            {
                iteminfo = EquipMgr.Instance.GetPetEquipInfoByIndex(mEquipIndex);
            }
            
            // Stops at the first jewel in the target socket. If none matches, the equipment is
            // left unchanged, but the dialog still refreshes and closes.
            for (int i = 0; i < iteminfo.jewelList.Count; i++)
            {
                if (iteminfo.jewelList[i].pos == mPositionIndex)
                {
                    iteminfo.jewelList[i].itemId = queenid;
                    break;
                }
            }

            EquipMgr.Instance.UpdateRoleEquipJewelStrengthState();

            //关闭界面
            EquipmentFrame.Instance.RefreshEquipJewelItem();
            Equip_Jewel_Close(string.Empty);
        }

    }
}
