using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Shown when a pass stage is won: the player's state after the fight. Closing it leaves the
    /// battle.
    /// </summary>
    class PassWinFrame : GUIFrame
    {
        public static PassWinFrame Instance = null;
        
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PassWinFrame>("PassWin");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PassWin", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PassWin_Close", PassWin_Close);
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PassWin_Close");
        }
        
        private void PassWin_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PassWin");
            UnRegister();
            MsgPass.SendLeave(true);
        }
        
        /// <summary>
        /// Shows the player's health and mana left after the won fight, and the stage's pets.
        /// </summary>
        public void ShowFrame(crossgate.FinishGateAttackResponse response)
        {
            PassUIInfo.Soldier mine = new PassUIInfo.Soldier();
            mine.name = App.game.localUserData.Nickname;
            mine.icon = CommonTools.GetHeadIcon(App.game.localUserData.Career);
            mine.level = App.game.localUserData.CombatPower.ToString();
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (player != null)
            {
                mine.hp = (float)player.actorData.HP / player.actorData.HPMAX;
                mine.mp = (float)player.actorData.MP / player.actorData.MPMAX;
            }
            PassWin.Instance.SetInfo(mine, PassMgr.Instance.GetPassInfoUIInfo().minePet);
        }
    }
}
