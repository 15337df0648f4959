/*
 * Shows the world boss end-of-fight ranking. Init fills the rank list and the player's own line
 * from a BossEndRanking message and keeps the reward panel hidden. Next then reveals the reward
 * panel, and Leave sends the world boss exit request.
 */
namespace Seed
{
    using UnityEngine;

    internal class WorldBossFinishFrame
        : GUIFrame
    {
        public static WorldBossFinishFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<WorldBossFinishFrame>("WorldBossFinish");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WorldBossFinish");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WorldBossFinish_Next", new GUIMgr.ButtonEvent(WorldBossFinish_Next));
            App.game.guiMgr.RegisterEvent("WorldBossFinish_Leave", new GUIMgr.ButtonEvent(WorldBossFinish_Leave));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WorldBossFinish_Next");
            App.game.guiMgr.UnRegisterEvent("WorldBossFinish_Leave");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        void WorldBossFinish_Next(string msg)
        {
            SetNext(); 
        }

        void WorldBossFinish_Leave(string msg)
        {
            Leave();
        }

        public void SetNext()
        {
            WorldBossFinish.Instance.ShowReward(true);
        }

        public void Leave()
        {
            MsgBoss.SendWorldBossExit();
        }

        public void Init(battle.BossEndRanking dataMsg)
        {
            WorldBossFinish.Instance.ShowReward(false);
            // Each ranked entry is added in message order and flagged when its role_id equals the
            // local player's serverId.
            for (int i = 0; i < dataMsg.ranks.Count; ++i)
            {
                WorldBossFinish.Instance.AddRankItem(dataMsg.ranks[i].rank,
                    dataMsg.ranks[i].nick_name, dataMsg.ranks[i].hurt.ToString(), dataMsg.ranks[i].battle_point.ToString(),
                    (dataMsg.ranks[i].role_id == App.game.localUserData.actorData.serverId) ? true : false);
            }
            // When the message has no entry for the player, the line shows text 10000180 in place
            // of a rank, along with the local nickname and damage 0.
            if (null!=dataMsg.self)
            {
                WorldBossFinish.Instance.SetMyRank(dataMsg.self.rank.ToString(), dataMsg.self.nick_name, dataMsg.self.hurt.ToString());
            }
            else
            {
                WorldBossFinish.Instance.SetMyRank(App.game.multiLangMgr.GetText(10000180), App.game.localUserData.Nickname, "0");
            }
        }
    }
}
