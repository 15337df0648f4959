/*
 * Runs the one-key strengthen confirmation for a role or pet equipment item. Init stores the item
 * id and owner kind. It then fills the labels with the gold cost, two material costs written as
 * name, x and count, and the current and next rank. The strengthen button sends the stored item
 * through MsgEquipment. ResponseOneKeyStrength just closes and unregisters the dialog, as the
 * close button and the GUI close event do.
 */
namespace Seed
{
    //一键强化
    class EquipOneKeyStrengthFrame : GUIFrame
    {
        #region 标准接口
        public static EquipOneKeyStrengthFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<EquipOneKeyStrengthFrame>("EquipOneKeyStrength");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("EquipOneKeyStrength", false);

        }

        public EquipOneKeyStrengthFrame()
        {
        }

        #endregion

        #region Override
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("EquipOneKeyStrength_Close", EquipOneKeyStrength_Close);
            App.game.guiMgr.RegisterEvent("EquipOneKeyStrength_Strength", EquipOneKeyStrength_Strength);
            App.game.guiMgr.RegisterCloseEvent("EquipOneKeyStrength", EquipOneKeyStrength_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("EquipOneKeyStrength_Close");
            App.game.guiMgr.UnRegisterEvent("EquipOneKeyStrength_Strength");
            App.game.guiMgr.UnRegisterCloseEvent("EquipOneKeyStrength");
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

        /// <summary>
        /// The strengthen button sends this value, with mIsRole, unchanged; it stays -1 until Init
        /// runs.
        /// </summary>
        private int mItemId = -1;                                       //角色装备ID
       
        private bool mIsRole = false;                                   //角色装备或宠物装备

        public void Init(int itemId, bool isRole, 
            int costGold,int costItemId,int costItemNum,int costNextItemId,int costNextItemNum,
            int power,int nextPower)
        {
            mItemId = itemId;
            mIsRole = isRole;

            EquipOneKeyStrength.Instance.CoinLab.text = costGold.ToString();
            // Each material name is localized and then gets x and the count appended, so a count
            // of 4 adds "x4".
            s_item_info.s_item_info_data data = s_item_info.GetDataById(costItemId);
            string str = App.game.multiLangMgr.GetText(data.name);          
            str = str + "x" + costItemNum.ToString();
            EquipOneKeyStrength.Instance.ResLab.text = str;

            data = s_item_info.GetDataById(costNextItemId);
            str = App.game.multiLangMgr.GetText(data.name);
            str = str + "x" + costNextItemNum.ToString();
            EquipOneKeyStrength.Instance.Res1Lab.text = str;
            
            // Splits power into rank and star at ten stars per rank: 10 gives rank 0 star 10, 11
            // gives rank 1 star 1, and 25 gives rank 2 star 5. A power of 0 or less keeps rank 0,
            // and star equals power.
            int level = 0;
            if (power > 0)
            {
                level = (power - 1)/10;
            }
            int star = power - level * 10;
            EquipOneKeyStrength.Instance.CurRankLab.text = 
                App.game.multiLangMgr.GetText("rankAndLevel", new string[] { level.ToString(), star.ToString() });

            // Applies the same split to the power after strengthening; level is reset because the
            // variable is reused from the step above.
            level = 0;
            if (nextPower > 0)
            {
                level = (nextPower - 1) / 10;
            }
            star = nextPower - level * 10;
            EquipOneKeyStrength.Instance.NextRankLab.text = 
                App.game.multiLangMgr.GetText("rankAndLevel", new string[] { level.ToString(), star.ToString() });

        }

        void EquipOneKeyStrength_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("EquipOneKeyStrength");
            UnRegister();
        }

        void EquipOneKeyStrength_Strength(string msg)
        {
            //发送消息
            MsgEquipment.SendOneKeyPowerEquip(mItemId,mIsRole); 
        }

        /// <summary>
        /// Only closes and unregisters the dialog; unlike the jewel dialog, it updates no equipment
        /// data itself.
        /// </summary>
        public void ResponseOneKeyStrength()
        {
            //关闭界面
            EquipOneKeyStrength_Close(string.Empty);
        }

    }
}
