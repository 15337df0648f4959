/*
 * Handles the "assess" frame's two button events: "star_sound" plays a menu sound, and
 * "reward_result" unregisters the "assess" frame and then asks BattleAccounts to show the gift
 * title. Both events are removed by name in UnRegisteEvents.
 */
using UnityEngine;
using Seed;

internal class AssessFrame : GUIFrame
{
    public override void RegisterEvents()
    {
        App.game.guiMgr.RegisterEvent("star_sound", new GUIMgr.ButtonEvent(this.Playstar_sound));
        App.game.guiMgr.RegisterEvent("reward_result", new GUIMgr.ButtonEvent(this.reward_result));
    }

    private void Playstar_sound(string msg)
    {
        App.game.guiMgr.PlayMenuSound("BattleAccountsKinfe");
    }

    private void reward_result(string msg)
    {
        App.game.guiMgr.UnRegisterFrame("assess", false);

        BattleAccounts.Instance.ShowGiftTitle();
    }

    public override void UnRegisteEvents()
    {
        App.game.guiMgr.UnRegisterEvent("star_sound");
        App.game.guiMgr.UnRegisterEvent("reward_result");
    }
}
