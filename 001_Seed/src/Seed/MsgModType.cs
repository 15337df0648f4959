namespace Seed
{
    /// <summary>
    /// Ids of the team (battle package) and tournament (pvp package) messages: STC_TEAM and CONTEST
    /// are package ids as in Packages, the others message indexes as in Messages.
    /// </summary>
    enum MsgModType
    {
        STC_TEAM = Packages.Battle,
        MTS_GET_ROOM_LIST = Messages.BattleRoomList,
        MTS_CREATE_ROOM = Messages.BattleCreateRoom,
        MTS_INVITE = Messages.BattleInviteRole,
        MTS_JOIN_ROOM = Messages.BattleJoinRoom,
        STS_KICK_ROLE = Messages.BattleKickRole,
        MTS_EXIST_ROOM = Messages.BattleExistRoom,
        MTS_PVE_BOSS_RESOURCE_BUY = Messages.BattleWorldBossResourceBuy,
        MTS_MATCH_ROOM = Messages.BattleMatchRoom,
        MTS_MOVE_MASTER = Messages.BattleMoveRoomMaster,
        MTS_BATTLE_ROOM_PREPARE = Messages.BattleBattleRoomPrepare,
        MTS_BATTLE_ROOM_START = Messages.BattleBattleRoomStart,
        MTS_FIND_BATTLE_RESOURCE = Messages.BattleFindBattleResource,
        MTS_PVE_GET_REWARD = Messages.BattlePveRequestReward,
        MTS_PVE_CHECK_ROOM_LIST = Messages.BattlePveMatchRoomList,
        HELPER_SEND_HELP = Messages.BattleSendHelp,
        CONTEST = Packages.Pvp,
        CONTEST_SHOW = Messages.PvpContestShow,
        CONTEST_RANKING = Messages.PvpContestRanking,
        CONTEST_MATCH = Messages.PvpContestMatch,
        CONTEST_REAWARD = Messages.PvpContestReward,
        CONTEST_LEAVE = Messages.PvpContestLeave,
    }
}
