/*
 * Drains MP once a second while a held skill is active, which a positive holdSkillCostMp marks.
 * The hold ends when MP reaches zero or a caller releases it.
 */
using raid;

namespace Seed
{
    internal class HoldSkill
    {
        public int holdSkillCostMp;

        public float holdSkillTime;

        public void Update()
        {
            if (this.holdSkillCostMp > 0)
            {
                this.holdSkillTime += UnityEngine.Time.deltaTime;
                // Subtracting 1 instead of zeroing keeps the overshoot, so 1.03 s drains MP once
                // and carries 0.03 s forward.
                if (this.holdSkillTime > 1f)
                {
                    this.holdSkillTime -= 1f;
                    App.game.simulationMgr.SinglePveDataIns.SkillPersistSync(App.game.localUserData.UserID, 0, -this.holdSkillCostMp);
                    if (App.game.localUserData.actorData.MP <= 0)
                    {
                        this.holdSkillCostMp = 0;
                        this.ResponseSkillReleaseHold();
                    }
                }
            }
        }

        public void SendSkillReleaseHold(bool needResponse)
        {
            this.holdSkillCostMp = 0;
            if (needResponse)
            {
                this.ResponseSkillReleaseHold();
            }
        }

        /// <summary>
        /// Builds a release message for the local user as Player message 27 and hands it directly
        /// to MsgPlayer.ResponseSkillReleaseHold, not to the network manager.
        /// </summary>
        public void ResponseSkillReleaseHold()
        {
            raid.SkillReleaseHoldResponse skillReleaseHoldResponse = new raid.SkillReleaseHoldResponse();
            skillReleaseHoldResponse.role_id = App.game.localUserData.UserID;
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(skillReleaseHoldResponse);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(GlobalConst.MsgType.Player, 27), byteFromProtoBuf);
            MsgPlayer.ResponseSkillReleaseHold(msg);
        }
    }

}
