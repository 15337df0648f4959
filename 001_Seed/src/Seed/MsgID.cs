namespace Seed
{
    /// <summary>
    /// Message indexes of what the single-player simulation sends in place of the server, as in
    /// Messages; pair them with MsgSubAction.
    /// </summary>
    enum MsgID
    {
        SCENE_SWITCH = Messages.PveSceneSwitchResponse,
        FINISH = Messages.PveFinishResponse,
        LEAVE_ROOM = Messages.PveLeaveRoomResponse,
        CHANGE_TARGET = Messages.PveChangeTarget,
        SKILL_PERSIST_SYNC = Messages.RaidSkillPersistSync,
        REFRESH_ACTOR_GROUP = Messages.RaidRefreshActorGroup,
    }
}
