/*
 * Final startup step: EnterFlow opens the loading screen and loads data, pet info and the
 * counterpart and portal managers. WaitFlow completes only when the enter-game flag, the
 * data-loaded flag and skill info loading are all set.
 */
using UnityEngine;

namespace Seed
{
    class EnterGameFlow : SeedFlow
    {
        /// <summary>
        /// Static flag that is never set in this class; while it is true, each WaitFlow call asks
        /// the platform to show its toolbar.
        /// </summary>
        public static bool isEnterGame = false;

        public static bool isLoadDataOver = false;

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : EnterGameFlow");
            Debuger.Log("EnterGameFlow");
            App.game.sceneMgr.OpenLoading();
            App.game.dataBaseMgr.LoadPartData();
            PetFrame.loadPetInfoExcel();
            CounterpartMgr.Instance.Init();
            PortalMgr.Instance.clearDoors();
            PortalMgr.Instance.InitDoorListener();
        }
        public override bool WaitFlow()
        {
            if (isEnterGame) {
                PlatformHelper.call("showToolBar");
            }
            return isEnterGame && isLoadDataOver && SkillInfoManager.skillInfoHasBeenLoaded == 1;
        }
        /// <summary>
        /// Marks data as loaded and sends the enter-game message.
        /// </summary>
        public override void LoadDataOverFlow()
        {
            isLoadDataOver = true;
            MsgAccount.SendEnterGame();
        }
    }
}
