/*
 * Names the pve package's messages, each member taking its number from a Messages constant so that
 * the ids live in one place. Some member names differ from their constant's name, for example
 * SweepPve, which maps to PveCreateSweepInfo, so a search by one name may miss the other.
 */
namespace Seed
{
    /// <summary>
    /// Message indexes of the pve package, as in Messages.
    /// </summary>
    enum MsgPVEType
    {
        CreateSingle = Messages.PveCreateSingle,
        RoomList = Messages.PveRoomList,
        GetChallengeInfo = Messages.PveGetChallengeInfo,
        CreateRoom = Messages.PveCreateRoom,
        JoinRoom = Messages.PveJoinRoom,
        LeaveRoom = Messages.PveLeaveRoom,
        Prepare = Messages.PvePrepare,
        Start = Messages.PveStart,
        CollisionTrigger = Messages.PveCollisionTrigger,
        SceneSwitch = Messages.PveSceneSwitch,
        MonsterTrigger = Messages.PveMonsterTrigger,
        RequestReward = Messages.PveRequestReward,
        SingleProcess = Messages.PveSingleProcess,
        SweepPve = Messages.PveCreateSweepInfo,
        Search = Messages.PveSearch,
        MapLimitAdd = Messages.PveMapLimitAdd,
        ReceiveStarGift = Messages.PveReceiveStarGift,
        QuickJoin = Messages.PveQuickJoin,
        MuiltRequestReward = Messages.PveMuiltRequestReward,
        Kick = Messages.PveKick,
        ResourceChallenge = Messages.PveResourceChallenge,
        StartMatch = Messages.PveStartMatch,
    }
}
