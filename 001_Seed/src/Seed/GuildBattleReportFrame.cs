/*
 * Shows the guild battle report and sends the leave request when it is confirmed. The request goes
 * out only once the frame has been updating for at least WaitTimeB, one second, so an earlier
 * confirm is ignored.
 */
using UnityEngine;

namespace Seed
{
    class GuildBattleReportFrame : GUIFrame
    {
        public static GuildBattleReportFrame Instance = null;

        private const float WaitTimeB = 1f;
        private float WaitTime = 0f;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildBattleReport_Ensure", GuildBattleReport_Ensure);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildBattleReport_Ensure");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();

            // Adds frame time until the threshold is reached; at 60 frames per second, confirming
            // starts to work after about 60 frames.
            if(WaitTime < WaitTimeB)
            {
                WaitTime += Time.deltaTime;
            }
        }

        void GuildBattleReport_Ensure(string msg)
        {
            if (WaitTime >= WaitTimeB)
            {
                MsgGuildBattle.SendLeave();
            }
        }
    }
}
