/*
 * Resource dungeon selection frame. Entering a map checks whether the player still has free
 * challenges or enough items to pay; it then either requests the single-player map or shows a
 * message.
 */
using UnityEngine;


namespace Seed
{
    class ResourcePVEFrame : GUIFrame
    {

        public static ResourcePVEFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ResourcePVEFrame>("ResourcePVE");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ResourcePVE", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ResourcePVE", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ResourcePVE_ClickBg", ResourcePVE_ClickBg);
            App.game.guiMgr.RegisterEvent("ResourcePVE_Close", ResourcePVE_Close);
            App.game.guiMgr.RegisterEvent("ResourcePVE_Enter", ResourcePVE_Enter);
            App.game.guiMgr.RegisterEvent("ResourcePVE_FinishList", ResourcePVE_FinishList); 
            App.game.guiMgr.RegisterCloseEvent("ResourcePVE", ResourcePVE_Close);
            
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_ClickBg");
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_Close");
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_Enter");
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_FinishList");
            App.game.guiMgr.UnRegisterCloseEvent("ResourcePVE");
        }


        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            return;
        }

        private void ResourcePVE_FinishList(string msg)
        {

        }

        private void ResourcePVE_Close(string msg)
        {
            // Close and background click only unregister the frame, without calling CloseFrame.
            UnRegister();
        }

        private void ResourcePVE_ClickBg(string msg)
        {
            UnRegister();
        }

        /// <summary>
        /// Map id from the last Enter click; BuyChallenge reuses it.
        /// </summary>
        int MapID;
        private void ResourcePVE_Enter(string msg)
        {
            // msg is the map id, and it indexes both the player's map list and the pve table.
            int id = int.Parse(msg);
            MapID = id;
            Debuger.Log("ResourcePVE_Enter : " + id);
            ResourcePVEUserData.MapInfo mapinfo = App.game.localUserData.ResourcePveDate.mapList[id];
            s_pve_info.s_pve_info_data mdata = s_pve_info.GetDataById(id);
            bool haveEnough = false;
            // Challenges below freeTimes are free. Past that, the challenge count minus freeTimes
            // picks an entry in the comma-separated costItemNum. Example: freeTimes 2, challenge 3
            // and costItemNum "1,2,4" pick index 1, so 2 items are needed.
            bool freeChallenge = mapinfo.challenge < mdata.freeTimes;
            if (!freeChallenge)
            {
                string[] itemNum = mdata.costItemNum.Split(',');
                int index = mapinfo.challenge - mdata.freeTimes;
                haveEnough = App.game.localUserData.ResourcePveDate.Item_num >= int.Parse(itemNum[index]);
            }
            if (freeChallenge || haveEnough)
            {
                MsgPVE.SendCreateSingleMap(id, false);
            }
            else
            {
                // Without enough items, only a message is shown.
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(11050), string.Empty, null, false);
            }
            
        }
        private void BuyChallenge()
        {
            MsgPVE.SendCreateSingleMap(MapID, false);
        }
    }
}
