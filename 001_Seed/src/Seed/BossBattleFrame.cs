
/*
 * Drives the boss-battle result panel. It registers a GUI frame named "BossBattle", binds two
 * button events, and fills a shared BossBattle view with a rank, a description and up to four
 * reward slots. Start hides the view and clears the slots, and SetRank later shows it, plays it
 * and plays a menu sound. The Get event hands over to ActivityFinishFrame, and the tooltip event
 * reads an item id back from the button tag.
 */
namespace Seed
{
    class BossBattleFrame : GUIFrame
    {
        /// <summary>
        /// Next reward slot to fill; reset to 0 in Start and never raised past 4 by AddItem.
        /// </summary>
        int index = 0;
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever the frame's
        /// events are not bound.
        /// </summary>
        public static BossBattleFrame Instance=null;
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<BossBattleFrame>("BossBattle");
            if (isShow)
                App.game.guiMgr.ShowFrame("BossBattle", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BossBattle", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("BossBattle_Get", BossBattle_Get);
            App.game.guiMgr.RegisterEvent("BossBattle_Tooltips", BossBattle_Tooltips);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("BossBattle_Get");
            App.game.guiMgr.UnRegisterEvent("BossBattle_Tooltips");
            Instance = null;
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("BossBattle");
            UnRegister();
        }

        public override void Start()
        {
            base.Start();
            // Resetting here lets a reopened frame fill its rewards from the first slot again.
            index = 0;
            BossBattle.instance.obj.SetActive(false);
            BossBattle.instance.ResetItems();
        }

        public override void Update()
        {
            base.Update();
        }

        public void SetRank(string str)
        {
            BossBattle.instance.obj.SetActive(true);
            BossBattle.instance.Play();
            BossBattle.instance.value.text = str;
            App.game.guiMgr.PlayMenuSound("BossBattle");
        }

        public void SetBossBattleDesc(string str)
        {
            BossBattle.instance.desc.text = str;
        }

        public void AddItem(string icon, string title, string name, string num,int itemId)
        {
            // Calls after the fourth filled slot are ignored. A null slot leaves index unchanged,
            // so the next call tries the same slot again.
            if (index < 4)
            {
                BossBattleItem item = BossBattle.instance.GetItemByIndex(index);
                if (item != null)
                {
                    item.gameObject.SetActive(true);
                    item.icon.SetTexture(icon);
                    item.title.text = title;
                    item.itemname.text = name;
                    item.num.text = num;
                    NGUIButtonEvent nBtn = item.GetComponent<NGUIButtonEvent>();
                    if (nBtn != null)
                    {
                        // The tag carries the item id to BossBattle_Tooltips, which parses it
                        // back.
                        nBtn.Tag = itemId.ToString();
                    }
                    // Ids of zero or below skip the item-table lookup and get quality and effect
                    // 0. A positive id that is not in the table leaves the slot's quality and
                    // effect unchanged.
                    if(itemId>0)
                    {
                       s_item_info.s_item_info_data info=s_item_info.GetDataById(itemId);
                       if (info != null)
                       {
                           item.SetQuality(info.quality);
                           item.SetEffect(GetEffectIndex(info.quality));
                       }                  
                    }else
                    {

                            item.SetQuality(0);
                            item.SetEffect(0);
  
                    }
                    index++;

                }

            }
        }

        void BossBattle_Get(string msg)
        {
            // The finish frame must be registered and shown before its Instance is used; this
            // frame then unregisters itself.
            ActivityFinishFrame.Register(true);
            ActivityFinishFrame.Instance.SetTime(120);
            UnRegister();
        }

        void BossBattle_Tooltips(string msg)
        {
            // int.Parse throws if the tag is not an integer. Only positive ids produce tips, so
            // empty reward slots tagged 0 show nothing.
            int itemId = int.Parse(msg);
            if (itemId > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemId, 5);
            }
      

        }

        /// <summary>
        /// Only blue, purple, orange and yellow give a nonzero index, in descending order: blue
        /// gives 4 and yellow gives 1. Normal, green and any unlisted value give 0.
        /// </summary>
        public int GetEffectIndex(int quality)
        {
            int effect = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    effect = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.green:
                    effect = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    effect = 4;
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
                    effect = 3;
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    effect = 2;
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    effect = 1;
                    break;
                default:
                    effect = 0;
                    break;
            }
            return effect;
        }
    }
}
