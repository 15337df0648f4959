/*
 * Defines the numeric failure codes that game logic reports, as one enum marked for protobuf-net
 * so each code travels in serialized messages as a plain integer. The codes are grouped by name
 * prefix into blocks that mostly start on a multiple of ten thousand, such as 10000 for the
 * Account entries, 30000 for the first Pve entries and 390000 for the last block. Within a block,
 * each operation usually starts its own hundred, so a value such as 30204 reads as block 30000,
 * operation 200 and failure 4. The enum declares no member for 0, so any code that handles an
 * unset or default value must treat 0 as unnamed.
 */
namespace lib
{
    /// <summary>
    /// ProtoContract gives the enum its protobuf name, and each ProtoEnum attribute below pairs a
    /// member name with the integer that is actually written. When a member is edited, its
    /// attribute Value has to stay equal to the assigned constant. A new field of this type starts
    /// as default(LogicError), which is 0; no member has that value, so Enum.IsDefined returns
    /// false for it and ToString prints "0".
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LogicError")]
    public enum LogicError
    {
            
        /// <summary>
        /// This is the smallest value in the enum. Codes 1 through 6 form one run with no gaps
        /// ahead of every prefixed block. Because each is below 128, each encodes as a single
        /// protobuf varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Unknown_Error", Value=1)]
        Unknown_Error = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Unknown_Api", Value=2)]
        Unknown_Api = 2,
            
        /// <summary>
        /// Values 3 and 4 carry a Crossrealm prefix but sit in the general run at the top. They are
        /// far from the Cross_ block that starts at 280000, so a search for a prefix range misses
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"No_Available_Crossrealm_Server", Value=3)]
        No_Available_Crossrealm_Server = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Crossrealm_Disconnect", Value=4)]
        Crossrealm_Disconnect = 4,
            
        /// <summary>
        /// Values 5 and 6 close the 1–6 run. The next member is 100, so 7 through 99 have no name,
        /// and Enum.IsDefined returns false when any of them is cast to LogicError.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Interface_Lock", Value=5)]
        Interface_Lock = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Server_Busy", Value=6)]
        Server_Busy = 6,
            
        /// <summary>
        /// Package_Full stands alone at 100, and Redis_Cache_Lock stands alone at 200. Both values
        /// lie outside the prefixed blocks. Value 100 still fits in one varint byte, while 200
        /// needs two because it is 128 or more; the byte count affects message size only, not
        /// meaning.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Package_Full", Value=100)]
        Package_Full = 100,
            
        /// <summary>
        /// Value 200 is the last code below the ten-thousand blocks. The values from 201 to 9999
        /// carry no member, so a new general code placed there does not clash with any feature
        /// block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Redis_Cache_Lock", Value=200)]
        Redis_Cache_Lock = 200,
            
        /// <summary>
        /// The Account block starts at 10000. Its hundreds split it into sub-ranges: 10000–10001,
        /// 11000–11003, and then single codes at 11100, 11200 and 11300. Every value from 10000 to
        /// 11300 encodes as two varint bytes because each is below 16384.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Login_Http_Error", Value=10000)]
        Account_Login_Http_Error = 10000,
            
        /// <summary>
        /// Value 10001 ends the first Account pair. The block then skips 10002–10999 and resumes at
        /// 11000, so the thousands digit, and not only the hundreds digit, separates the Account
        /// sub-ranges.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Not_Login", Value=10001)]
        Account_Not_Login = 10001,
            
        /// <summary>
        /// Value 11000 opens an Account sub-range of four values, 11000 to 11003, with no gaps. The
        /// last two members are spelled in upper case, but they keep the same numbering as their
        /// neighbours, so the value and not the spelling places them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Login_Not_Exists", Value=11000)]
        Account_Login_Not_Exists = 11000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Login_Somewhere_Else", Value=11001)]
        Account_Login_Somewhere_Else = 11001,
            
        /// <summary>
        /// Here the ProtoEnum Name repeats the member identifier exactly, including its spelling.
        /// Any schema produced from the Name shows this identifier, while the wire carries only the
        /// value 11002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ACCOUT_USER_FREEZE", Value=11002)]
        ACCOUT_USER_FREEZE = 11002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMON_ACCOUNT_BLOCKED", Value=11003)]
        COMMON_ACCOUNT_BLOCKED = 11003,
            
        /// <summary>
        /// Values 11100, 11200 and 11300 each open a new hundred that holds one member. A second
        /// failure for one of these operations would take the next number in its own hundred. For
        /// example, 11101 would follow Account_Logout_Group_Master without touching 11200.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Logout_Group_Master", Value=11100)]
        Account_Logout_Group_Master = 11100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Modify_Bind_Password", Value=11200)]
        Account_Modify_Bind_Password = 11200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Account_Set_Birthday_Exists_Error", Value=11300)]
        Account_Set_Birthday_Exists_Error = 11300,
            
        /// <summary>
        /// Role codes start at 20000. This is the first value in the enum that needs three varint
        /// bytes, because it is 16384 or more, and every later member is at least this large.
        /// Role_CreateRole uses the four values 20000–20003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Role_CreateRole_Nickname_Unique", Value=20000)]
        Role_CreateRole_Nickname_Unique = 20000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Role_CreateRole_Invalid_Career", Value=20001)]
        Role_CreateRole_Invalid_Career = 20001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Role_CreateRole_Invalid_Name_Length", Value=20002)]
        Role_CreateRole_Invalid_Name_Length = 20002,
            
        /// <summary>
        /// Value 20003 closes the CreateRole hundred. The next free CreateRole value would be
        /// 20004, which keeps it clear of the EnterGame codes that start at 20100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Role_CreateRole_List_Max", Value=20003)]
        Role_CreateRole_List_Max = 20003,
            
        /// <summary>
        /// Values 20100–20101 are the Role_EnterGame pair, 20200 is the single Role_Delete code,
        /// and 20300 is the single level code. Each operation takes its own hundred, so 20102 would
        /// be the next EnterGame value and 20201 the next Delete value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Role_EnterGame_Role_Not_Exists", Value=20100)]
        Role_EnterGame_Role_Not_Exists = 20100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Role_EnterGame_Enter_Yet", Value=20101)]
        Role_EnterGame_Enter_Yet = 20101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Role_Delete_Role_Not_Exists", Value=20200)]
        Role_Delete_Role_Not_Exists = 20200,
            
        /// <summary>
        /// ROLE_LEVEL_NOT_ENOUGH is written in upper case, but it sits in the Role ten-thousand at
        /// 20300 and follows the one-hundred-per-operation layout of the members above it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ROLE_LEVEL_NOT_ENOUGH", Value=20300)]
        ROLE_LEVEL_NOT_ENOUGH = 20300,
            
        /// <summary>
        /// The Pve-prefixed run begins at 30000 with a room code that is not tied to a single
        /// operation. The CreateSingle codes that follow start at 30002, so 30001 has no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Not_In_Room", Value=30000)]
        Pve_Not_In_Room = 30000,
            
        /// <summary>
        /// Pve_CreateSingle covers 30002 to 30017 with only 30008 skipped. Worked example: 30013 is
        /// the 30000 block, plus hundred 0 for this operation, plus failure 13.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Map_Not_Exists", Value=30002)]
        Pve_CreateSingle_Map_Not_Exists = 30002,
            
        /// <summary>
        /// Values 30003 and 30004 are adjacent, as are most CreateSingle codes. A cast of any
        /// integer in 30002–30017 other than 30008 yields a named member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Level_Less_Than_Require", Value=30003)]
        Pve_CreateSingle_Level_Less_Than_Require = 30003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Not_Enough_Stamina", Value=30004)]
        Pve_CreateSingle_Not_Enough_Stamina = 30004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Normal_Precondition_Invalid", Value=30005)]
        Pve_CreateSingle_Normal_Precondition_Invalid = 30005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Elite_Precondition_Invalid", Value=30006)]
        Pve_CreateSingle_Elite_Precondition_Invalid = 30006,
            
        /// <summary>
        /// After 30007 the next value is 30009. The missing 30008 is the only hole inside the
        /// CreateSingle range, so appending a new CreateSingle code should use 30018 or above
        /// rather than filling a gap that peers may treat as unknown.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Daily_Limit", Value=30007)]
        Pve_CreateSingle_Daily_Limit = 30007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Need_Task_Not_Pass", Value=30009)]
        Pve_CreateSingle_Need_Task_Not_Pass = 30009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Need_Map_Not_Pass", Value=30010)]
        Pve_CreateSingle_Need_Map_Not_Pass = 30010,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_No_Free_Time", Value=30011)]
        Pve_CreateSingle_No_Free_Time = 30011,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Cost_Item_Num_Not_Enough", Value=30012)]
        Pve_CreateSingle_Cost_Item_Num_Not_Enough = 30012,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Not_Enough_Diamond", Value=30013)]
        Pve_CreateSingle_Not_Enough_Diamond = 30013,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Resource_Limit", Value=30014)]
        Pve_CreateSingle_Resource_Limit = 30014,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Resource_CD", Value=30015)]
        Pve_CreateSingle_Resource_CD = 30015,
            
        /// <summary>
        /// Values 30016 and 30017 end the CreateSingle range. Pve_CreateSingle_Map_Not_Exist
        /// (30017) and Pve_CreateSingle_Map_Not_Exists (30002) differ by one letter but are
        /// distinct values, so a switch case on one does not catch the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Not_Open", Value=30016)]
        Pve_CreateSingle_Not_Open = 30016,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSingle_Map_Not_Exist", Value=30017)]
        Pve_CreateSingle_Map_Not_Exist = 30017,
            
        /// <summary>
        /// Pve_CreateRoom takes the 30100 hundred: 30100, 30101, then 30103 to 30107, with 30102
        /// unassigned. Three more members with the Pve_CreateRoom prefix appear at 40106–40108,
        /// inside the range that the Pvp members use.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Is_Gameing", Value=30100)]
        Pve_CreateRoom_Is_Gameing = 30100,
            
        /// <summary>
        /// Value 30101 sits directly before the unused 30102. The next CreateRoom member is
        /// Level_Less_Than_Require at 30103, so code that compares ranges should not assume every
        /// last digit is present.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Map_Not_Exists", Value=30101)]
        Pve_CreateRoom_Map_Not_Exists = 30101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Level_Less_Than_Require", Value=30103)]
        Pve_CreateRoom_Level_Less_Than_Require = 30103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Daily_Limit", Value=30104)]
        Pve_CreateRoom_Daily_Limit = 30104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Not_Enough_Stamina", Value=30105)]
        Pve_CreateRoom_Not_Enough_Stamina = 30105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Not_Open", Value=30106)]
        Pve_CreateRoom_Not_Open = 30106,
            
        /// <summary>
        /// Value 30107 closes the 30100 hundred. The next member, 30200, starts Pve_JoinRoom, so
        /// CreateRoom codes added here could take 30108 to 30199.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Pet_Not_Exist", Value=30107)]
        Pve_CreateRoom_Pet_Not_Exist = 30107,
            
        /// <summary>
        /// Pve_JoinRoom uses 30200 to 30207 with no gaps, eight members in all. Worked example:
        /// 30204 is the 30000 block, plus hundred 200 for JoinRoom, plus failure 4.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Is_Gameing", Value=30200)]
        Pve_JoinRoom_Is_Gameing = 30200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Room_Not_Exists", Value=30201)]
        Pve_JoinRoom_Room_Not_Exists = 30201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Room_Is_Full", Value=30202)]
        Pve_JoinRoom_Room_Is_Full = 30202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Daily_Limit", Value=30203)]
        Pve_JoinRoom_Daily_Limit = 30203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Level_Less_Than_Require", Value=30204)]
        Pve_JoinRoom_Level_Less_Than_Require = 30204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Not_Enough_Stamina", Value=30205)]
        Pve_JoinRoom_Not_Enough_Stamina = 30205,
            
        /// <summary>
        /// Values 30206 and 30207 are the last two JoinRoom codes. Checking that a code falls
        /// between 30200 and 30207 identifies a JoinRoom failure without listing each member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Already_Has_Room", Value=30206)]
        Pve_JoinRoom_Already_Has_Room = 30206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinRoom_Need_Map_Not_Pass", Value=30207)]
        Pve_JoinRoom_Need_Map_Not_Pass = 30207,
            
        /// <summary>
        /// The Prepare codes start at 30301, not 30300, so 30300 has no member. Start follows at
        /// 30400–30401, keeping the step order Prepare, then Start, in ascending hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Prepare_Your_Are_Master", Value=30301)]
        Pve_Prepare_Your_Are_Master = 30301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Prepare_Not_Waiting", Value=30302)]
        Pve_Prepare_Not_Waiting = 30302,
            
        /// <summary>
        /// Pve_Start holds exactly two values, 30400 and 30401. The suffix order here is
        /// Not_All_Prepared first and Not_Master second.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Start_Not_All_Prepared", Value=30400)]
        Pve_Start_Not_All_Prepared = 30400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Start_Not_Master", Value=30401)]
        Pve_Start_Not_Master = 30401,
            
        /// <summary>
        /// Each later Pve room step gets its own hundred: RefreshMonsterGroup at 30500–30501,
        /// Finish at 30600, ChangeTarget at 30700, SceneSwitch at 30800 and RequestReward at
        /// 30900–30904.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RefreshMonsterGroup_Invalid_Status", Value=30500)]
        Pve_RefreshMonsterGroup_Invalid_Status = 30500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RefreshMonsterGroup_Invalid_Group_Id", Value=30501)]
        Pve_RefreshMonsterGroup_Invalid_Group_Id = 30501,
            
        /// <summary>
        /// Value 30600 is the only Finish code. The member name keeps its own spelling, and since
        /// only the value 30600 is serialized, renaming the member in C# would not change what is
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Finish_Invalid_Stauts", Value=30600)]
        Pve_Finish_Invalid_Stauts = 30600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_ChangeTarget_Invalid_Status", Value=30700)]
        Pve_ChangeTarget_Invalid_Status = 30700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SceneSwitch_Invalid", Value=30800)]
        Pve_SceneSwitch_Invalid = 30800,
            
        /// <summary>
        /// The RequestReward hundred holds five values with no gaps, 30900 to 30904. It is the last
        /// hundred below 31000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RequestReward_Not_Finish", Value=30900)]
        Pve_RequestReward_Not_Finish = 30900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RequestReward_Reward_Yet", Value=30901)]
        Pve_RequestReward_Reward_Yet = 30901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RequestReward_Lose", Value=30902)]
        Pve_RequestReward_Lose = 30902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RequestReward_Plugin_Check", Value=30903)]
        Pve_RequestReward_Plugin_Check = 30903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_RequestReward_Check_Failed", Value=30904)]
        Pve_RequestReward_Check_Failed = 30904,
            
        /// <summary>
        /// Pve_CreateSweepInfo starts at 31000, so the operation counter has gone past the 900
        /// hundred and into the thousands digit; 31000 is the tenth hundred after 30000. Its values
        /// run from 31000 to 31011 with 31007 missing.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Package_Unuse_Not_Enough", Value=31000)]
        Pve_CreateSweepInfo_Package_Unuse_Not_Enough = 31000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Already_Exist_Sweep", Value=31001)]
        Pve_CreateSweepInfo_Already_Exist_Sweep = 31001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Level_Or_Vip_Not_Enough", Value=31002)]
        Pve_CreateSweepInfo_Level_Or_Vip_Not_Enough = 31002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Star_Not_Enough", Value=31003)]
        Pve_CreateSweepInfo_Star_Not_Enough = 31003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Must_Already_Pass", Value=31004)]
        Pve_CreateSweepInfo_Must_Already_Pass = 31004,
            
        /// <summary>
        /// Values 31005 and 31006 are followed directly by 31008. Code that iterates the sweep
        /// failures with a numeric loop would meet the undefined 31007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Stamina_Not_Enough", Value=31005)]
        Pve_CreateSweepInfo_Stamina_Not_Enough = 31005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Map_Not_Exist", Value=31006)]
        Pve_CreateSweepInfo_Map_Not_Exist = 31006,
            
        /// <summary>
        /// Value 31008 follows 31006, so 31007 is the one unnamed value inside the sweep range. The
        /// range continues without further gaps up to 31011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Daily_Limit", Value=31008)]
        Pve_CreateSweepInfo_Daily_Limit = 31008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Map_Cant_Sweep", Value=31009)]
        Pve_CreateSweepInfo_Map_Cant_Sweep = 31009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Sweep_Limit", Value=31010)]
        Pve_CreateSweepInfo_Sweep_Limit = 31010,
            
        /// <summary>
        /// Value 31011 is the last sweep code. The values from 31100 to 31499 carry no member
        /// before the Samsara codes resume at 31500.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateSweepInfo_Resource_Cant_Sweep", Value=31011)]
        Pve_CreateSweepInfo_Resource_Cant_Sweep = 31011,
            
        /// <summary>
        /// The Samsara codes use 31500 to 31903: Not_Open at 31500, Fight at 31600–31602, AutoFight
        /// at 31700–31701, LeaveRoom at 31800 and Reset at 31900–31903.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Samsara_Not_Open", Value=31500)]
        Pve_Samsara_Not_Open = 31500,
            
        /// <summary>
        /// Pve_SamsaraFight uses three values, 31600 to 31602. The AutoFight pair that follows
        /// repeats the Reach_Max suffix at 31701, one hundred higher than 31601.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraFight_Lessthan_Required_Level", Value=31600)]
        Pve_SamsaraFight_Lessthan_Required_Level = 31600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraFight_Reach_Max", Value=31601)]
        Pve_SamsaraFight_Reach_Max = 31601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraFight_Hp_Empty", Value=31602)]
        Pve_SamsaraFight_Hp_Empty = 31602,
            
        /// <summary>
        /// Value 31700 opens the AutoFight hundred. Its Reach_Max member, 31701, and the Fight
        /// member of the same suffix, 31601, are separate codes, so a check for one does not match
        /// the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraAutoFight_Cant_Auto", Value=31700)]
        Pve_SamsaraAutoFight_Cant_Auto = 31700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraAutoFight_Reach_Max", Value=31701)]
        Pve_SamsaraAutoFight_Reach_Max = 31701,
            
        /// <summary>
        /// Value 31800 is the single LeaveRoom code. Other Samsara codes appear later, at
        /// 33300–33301 and 33310–33311, outside this 31500–31903 range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraLeaveRoom_Invalid_GameMap", Value=31800)]
        Pve_SamsaraLeaveRoom_Invalid_GameMap = 31800,
            
        /// <summary>
        /// The Samsara reset failures are four consecutive values, 31900 to 31903, and they fill
        /// the last hundred below 32000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraReset_First_Yet", Value=31900)]
        Pve_SamsaraReset_First_Yet = 31900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraReset_Challenge_Max", Value=31901)]
        Pve_SamsaraReset_Challenge_Max = 31901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraReset_Not_Enough_Diamond", Value=31902)]
        Pve_SamsaraReset_Not_Enough_Diamond = 31902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraReset_Not_Find_PrivilegeData", Value=31903)]
        Pve_SamsaraReset_Not_Find_PrivilegeData = 31903,
            
        /// <summary>
        /// The Crysis codes fill 32100 to 32501 with one hundred per request: shared checks at
        /// 32100–32102, CreateRoom at 32200, JoinRoom at 32300–32302, Prepare at 32400–32401 and
        /// Start at 32500–32501.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Crysis_Not_Open", Value=32100)]
        Pve_Crysis_Not_Open = 32100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Crysis_Daily_Limited", Value=32101)]
        Pve_Crysis_Daily_Limited = 32101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Crysis_Not_In_Room", Value=32102)]
        Pve_Crysis_Not_In_Room = 32102,
            
        /// <summary>
        /// Value 32200 is the single CrysisCreateRoom code. Its Is_Gameing suffix matches the first
        /// member of the Pve CreateRoom hundred (30100), but the two are distinct values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisCreateRoom_Is_Gameing", Value=32200)]
        Pve_CrysisCreateRoom_Is_Gameing = 32200,
            
        /// <summary>
        /// CrysisJoinRoom holds 32300 to 32302. The last digits follow the same order as
        /// Pve_JoinRoom 30200–30202 (Is_Gameing, Room_Not_Exists, Room_Is_Full).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisJoinRoom_Is_Gameing", Value=32300)]
        Pve_CrysisJoinRoom_Is_Gameing = 32300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisJoinRoom_Room_Not_Exists", Value=32301)]
        Pve_CrysisJoinRoom_Room_Not_Exists = 32301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisJoinRoom_Room_Is_Full", Value=32302)]
        Pve_CrysisJoinRoom_Room_Is_Full = 32302,
            
        /// <summary>
        /// In the Crysis Prepare pair, Not_Waiting comes first (32400) and the master code second
        /// (32401). This is the reverse of the Pve Prepare pair at 30301–30302, so match by value
        /// or by name, not by position.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisPrepare_Not_Waiting", Value=32400)]
        Pve_CrysisPrepare_Not_Waiting = 32400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisPrepare_You_Are_Master", Value=32401)]
        Pve_CrysisPrepare_You_Are_Master = 32401,
            
        /// <summary>
        /// CrysisStart has two values, 32500 and 32501, in the same suffix order as Pve_Start at
        /// 30400–30401.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisStart_Not_All_Prepared", Value=32500)]
        Pve_CrysisStart_Not_All_Prepared = 32500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CrysisStart_Not_Master", Value=32501)]
        Pve_CrysisStart_Not_Master = 32501,
            
        /// <summary>
        /// Value 32600 is the one Lottery code, and 32700–32702 are the three ReceiveStarGift
        /// codes. Each takes a full hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Lottery_No_Times", Value=32600)]
        Pve_Lottery_No_Times = 32600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_ReceiveStarGift_Not_Find_Gift", Value=32700)]
        Pve_ReceiveStarGift_Not_Find_Gift = 32700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_ReceiveStarGift_Not_Find_Better_Gift", Value=32701)]
        Pve_ReceiveStarGift_Not_Find_Better_Gift = 32701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_ReceiveStarGift_Star_Not_Enough", Value=32702)]
        Pve_ReceiveStarGift_Star_Not_Enough = 32702,
            
        /// <summary>
        /// Pve_Kick spans 32800 to 32803. The Pvp_Kick codes at 40700–40703 use the same last digit
        /// for each suffix: Invalid_Status is 0, Cant_Yourself 1, Not_Master 2 and Invalid_Role_Id
        /// 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Kick_Invalid_Status", Value=32800)]
        Pve_Kick_Invalid_Status = 32800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Kick_Cant_Yourself", Value=32801)]
        Pve_Kick_Cant_Yourself = 32801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Kick_Not_Master", Value=32802)]
        Pve_Kick_Not_Master = 32802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Kick_Invalid_Role_Id", Value=32803)]
        Pve_Kick_Invalid_Role_Id = 32803,
            
        /// <summary>
        /// MapLimitAdd, at 32900–32902, is the last hundred below 33000. QuickJoin at 33000 and
        /// SweepTimesAdd at 33100 each hold a single member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_MapLimitAdd_Invalid_Id", Value=32900)]
        Pve_MapLimitAdd_Invalid_Id = 32900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_MapLimitAdd_Daily_Max", Value=32901)]
        Pve_MapLimitAdd_Daily_Max = 32901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_MapLimitAdd_Not_Enough_Diamond", Value=32902)]
        Pve_MapLimitAdd_Not_Enough_Diamond = 32902,
            
        /// <summary>
        /// Value 33000 moves the thousands digit of the Pve run from 2 to 3. The hundreds numbering
        /// restarts at 0 for QuickJoin, giving 33000 rather than 33100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_QuickJoin_Not_Enough_Stamina", Value=33000)]
        Pve_QuickJoin_Not_Enough_Stamina = 33000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SweepTimesAdd_Diamond_Not_Enough", Value=33100)]
        Pve_SweepTimesAdd_Diamond_Not_Enough = 33100,
            
        /// <summary>
        /// Pve_StartMatch covers 33200 to 33208 with 33202 skipped. The same ...02 slot is also
        /// empty in the Pve_CreateRoom hundred at 30102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Is_Gameing", Value=33200)]
        Pve_StartMatch_Is_Gameing = 33200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Map_Not_Exists", Value=33201)]
        Pve_StartMatch_Map_Not_Exists = 33201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Level_Less_Than_Require", Value=33203)]
        Pve_StartMatch_Level_Less_Than_Require = 33203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Daily_Limit", Value=33204)]
        Pve_StartMatch_Daily_Limit = 33204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Not_Enough_Stamina", Value=33205)]
        Pve_StartMatch_Not_Enough_Stamina = 33205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Not_Open", Value=33206)]
        Pve_StartMatch_Not_Open = 33206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Need_Map_Not_Pass", Value=33207)]
        Pve_StartMatch_Need_Map_Not_Pass = 33207,
            
        /// <summary>
        /// Value 33208 is the highest StartMatch code. A new StartMatch failure would take 33209,
        /// which is still below the SamsaraNextWave hundred at 33300.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartMatch_Times_Limit", Value=33208)]
        Pve_StartMatch_Times_Limit = 33208,
            
        /// <summary>
        /// The 33300 hundred mixes SamsaraNextWave at 33300–33301 with two more Samsara codes at
        /// 33310 and 33311. The values 33302–33309 are unassigned, so one hundred here holds two
        /// sub-ranges that start at 0 and at 10.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraNextWave_Not_In_Room", Value=33300)]
        Pve_SamsaraNextWave_Not_In_Room = 33300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_SamsaraNextWave_Cant_Start_Next", Value=33301)]
        Pve_SamsaraNextWave_Cant_Start_Next = 33301,
            
        /// <summary>
        /// Values 33310 and 33311 begin at the tens digit rather than right after 33301, which
        /// leaves 33302–33309 free for more NextWave codes without renumbering.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Samsara_Gift_Data_Null", Value=33310)]
        Pve_Samsara_Gift_Data_Null = 33310,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_Samsara_Fight_Stamina_Not_Enough", Value=33311)]
        Pve_Samsara_Fight_Stamina_Not_Enough = 33311,
            
        /// <summary>
        /// The invite flow uses InviteCreate at 33400–33404, InviteFriend at 33500–33506,
        /// InviteAccept at 33600–33604 and InviteStart at 33700. Each is contiguous within its
        /// hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteCreate_Not_Open", Value=33400)]
        Pve_InviteCreate_Not_Open = 33400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteCreate_Map_Not_Exists", Value=33401)]
        Pve_InviteCreate_Map_Not_Exists = 33401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteCreate_Level_Less_Than_Require", Value=33402)]
        Pve_InviteCreate_Level_Less_Than_Require = 33402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteCreate_Daily_Limit", Value=33403)]
        Pve_InviteCreate_Daily_Limit = 33403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteCreate_Not_Enough_Stamina", Value=33404)]
        Pve_InviteCreate_Not_Enough_Stamina = 33404,
            
        /// <summary>
        /// InviteFriend has seven members, 33500 through 33506. It is the largest of the four
        /// invite hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Offline", Value=33500)]
        Pve_InviteFriend_Offline = 33500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Target_Busy", Value=33501)]
        Pve_InviteFriend_Target_Busy = 33501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Not_Friend", Value=33502)]
        Pve_InviteFriend_Not_Friend = 33502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Map_Not_Exists", Value=33503)]
        Pve_InviteFriend_Map_Not_Exists = 33503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Level_Less_Than_Require", Value=33504)]
        Pve_InviteFriend_Level_Less_Than_Require = 33504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Daily_Limit", Value=33505)]
        Pve_InviteFriend_Daily_Limit = 33505,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteFriend_Not_Enough_Stamina", Value=33506)]
        Pve_InviteFriend_Not_Enough_Stamina = 33506,
            
        /// <summary>
        /// Value 33600 opens InviteAccept, and 33604 is its last member. Room_Full sits at the end
        /// rather than beside the other room code at 33600.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteAccept_Invalid_Room", Value=33600)]
        Pve_InviteAccept_Invalid_Room = 33600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteAccept_Level_Less_Than_Require", Value=33601)]
        Pve_InviteAccept_Level_Less_Than_Require = 33601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteAccept_Daily_Limit", Value=33602)]
        Pve_InviteAccept_Daily_Limit = 33602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteAccept_Not_Enough_Stamina", Value=33603)]
        Pve_InviteAccept_Not_Enough_Stamina = 33603,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteAccept_Room_Full", Value=33604)]
        Pve_InviteAccept_Room_Full = 33604,
            
        /// <summary>
        /// Value 33700 is the only InviteStart code, and it shares the Invalid_Room suffix with
        /// 33600. Both values exist, so a caller that means either has to test both.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteStart_Invalid_Room", Value=33700)]
        Pve_InviteStart_Invalid_Room = 33700,
            
        /// <summary>
        /// Pve_StartTeamMatch covers 33800 to 33802. The 33900 hundred has no member, and the
        /// match-room invitation codes resume at 34000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartTeamMatch_Not_Open", Value=33800)]
        Pve_StartTeamMatch_Not_Open = 33800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartTeamMatch_No_Room", Value=33801)]
        Pve_StartTeamMatch_No_Room = 33801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_StartTeamMatch_Is_Not_Master", Value=33802)]
        Pve_StartTeamMatch_Is_Not_Master = 33802,
            
        /// <summary>
        /// InviteJoinMatchRoom uses 34000 to 34004, and LeaveMatchRoom uses 34100 to 34103. The
        /// thousands digit rolls over again at 34000, after the 33900 slot was left empty.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteJoinMatchRoom_Target_Cant_Is_Self", Value=34000)]
        Pve_InviteJoinMatchRoom_Target_Cant_Is_Self = 34000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteJoinMatchRoom_Target_Not_Online", Value=34001)]
        Pve_InviteJoinMatchRoom_Target_Not_Online = 34001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteJoinMatchRoom_Target_Already_Has_Room", Value=34002)]
        Pve_InviteJoinMatchRoom_Target_Already_Has_Room = 34002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteJoinMatchRoom_Self_No_Room", Value=34003)]
        Pve_InviteJoinMatchRoom_Self_No_Room = 34003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_InviteJoinMatchRoom_Self_Not_Master", Value=34004)]
        Pve_InviteJoinMatchRoom_Self_Not_Master = 34004,
            
        /// <summary>
        /// LeaveMatchRoom holds four values, 34100 to 34103. Matching, at 34103, is the last of
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_LeaveMatchRoom_Not_In_Room", Value=34100)]
        Pve_LeaveMatchRoom_Not_In_Room = 34100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_LeaveMatchRoom_Not_Is_Master", Value=34101)]
        Pve_LeaveMatchRoom_Not_Is_Master = 34101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_LeaveMatchRoom_Target_Not_In_Room", Value=34102)]
        Pve_LeaveMatchRoom_Target_Not_In_Room = 34102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_LeaveMatchRoom_Matching", Value=34103)]
        Pve_LeaveMatchRoom_Matching = 34103,
            
        /// <summary>
        /// Pve_JoinMatchRoom holds thirteen members with no gaps, from 34200 to 34212. It contains
        /// its own Not_Enough_Stamina (34210) and Map_Not_Exists (34211), separate from the same
        /// suffixes in other hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Pet_Not_Exist", Value=34200)]
        Pve_JoinMatchRoom_Pet_Not_Exist = 34200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Room_Not_Exists", Value=34201)]
        Pve_JoinMatchRoom_Room_Not_Exists = 34201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Is_Gameing", Value=34202)]
        Pve_JoinMatchRoom_Is_Gameing = 34202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Already_Has_Room", Value=34203)]
        Pve_JoinMatchRoom_Already_Has_Room = 34203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Level_Less_Than_Require", Value=34204)]
        Pve_JoinMatchRoom_Level_Less_Than_Require = 34204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Need_Map_Not_Pass", Value=34205)]
        Pve_JoinMatchRoom_Need_Map_Not_Pass = 34205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Password_Is_Error", Value=34206)]
        Pve_JoinMatchRoom_Password_Is_Error = 34206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Member_Full", Value=34207)]
        Pve_JoinMatchRoom_Member_Full = 34207,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Map_Type_Error", Value=34208)]
        Pve_JoinMatchRoom_Map_Type_Error = 34208,
            
        /// <summary>
        /// Value 34209 (Limit) and 34212 (Times_Limit) are separate JoinMatchRoom codes. Code
        /// testing for any limit failure in this hundred has to check both.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Limit", Value=34209)]
        Pve_JoinMatchRoom_Limit = 34209,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Not_Enough_Stamina", Value=34210)]
        Pve_JoinMatchRoom_Not_Enough_Stamina = 34210,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Map_Not_Exists", Value=34211)]
        Pve_JoinMatchRoom_Map_Not_Exists = 34211,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_JoinMatchRoom_Times_Limit", Value=34212)]
        Pve_JoinMatchRoom_Times_Limit = 34212,
            
        /// <summary>
        /// Values 34300, 34400 and 34500–34502 are the last Pve-prefixed hundreds before the jump
        /// to 40000. The values from 34503 to 39999 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_PveMatchSendEmotion_Room_Not_Exist", Value=34300)]
        Pve_PveMatchSendEmotion_Room_Not_Exist = 34300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_GetMatchMapReward_No_Reward", Value=34400)]
        Pve_GetMatchMapReward_No_Reward = 34400,
            
        /// <summary>
        /// Pve_GetMatchReward uses 34500 to 34502, three values with no gap. Its
        /// Chapter_Already_Get code comes first, at 34500.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_GetMatchReward_Chapter_Already_Get", Value=34500)]
        Pve_GetMatchReward_Chapter_Already_Get = 34500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_GetMatchReward_Chapter_Not_Exist", Value=34501)]
        Pve_GetMatchReward_Chapter_Not_Exist = 34501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_GetMatchReward_Chapter_Not_Pass", Value=34502)]
        Pve_GetMatchReward_Chapter_Not_Pass = 34502,
            
        /// <summary>
        /// The Pvp codes begin at 40000 with a room code. It holds the same place that
        /// Pve_Not_In_Room (30000) holds in its block, with the same suffix and a value exactly ten
        /// thousand higher.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Not_In_Room", Value=40000)]
        Pvp_Not_In_Room = 40000,
            
        /// <summary>
        /// Pvp_CreateRoom uses 40100 to 40105. The three Pve_CreateRoom-named members that follow
        /// (40106–40108) continue the numbering of this hundred, so its next free value is 40109.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_Is_Gameing", Value=40100)]
        Pvp_CreateRoom_Is_Gameing = 40100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_Map_Not_Exists", Value=40101)]
        Pvp_CreateRoom_Map_Not_Exists = 40101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_Mode_Unsupport", Value=40102)]
        Pvp_CreateRoom_Mode_Unsupport = 40102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_Not_Open", Value=40103)]
        Pvp_CreateRoom_Not_Open = 40103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_League_Full", Value=40104)]
        Pvp_CreateRoom_League_Full = 40104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_CreateRoom_Level_Less_Than_Require", Value=40105)]
        Pvp_CreateRoom_Level_Less_Than_Require = 40105,
            
        /// <summary>
        /// These three members carry a Pve_ prefix but a 401xx value. Serialized data carries
        /// 40106, 40107 or 40108 whatever the prefix, so a range check on 40100–40199 includes
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Need_Map_Not_Pass", Value=40106)]
        Pve_CreateRoom_Need_Map_Not_Pass = 40106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Id_Max", Value=40107)]
        Pve_CreateRoom_Id_Max = 40107,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pve_CreateRoom_Times_Limit", Value=40108)]
        Pve_CreateRoom_Times_Limit = 40108,
            
        /// <summary>
        /// Pvp_Prepare holds 40200 and 40201, and Pvp_Start holds 40300 to 40303. Unlike the Pve
        /// Prepare hundred, the Pvp one starts at its 00 slot.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Prepare_Invalid_Status", Value=40200)]
        Pvp_Prepare_Invalid_Status = 40200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Prepare_Master_Yet", Value=40201)]
        Pvp_Prepare_Master_Yet = 40201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Start_Invalid_Status", Value=40300)]
        Pvp_Start_Invalid_Status = 40300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Start_Not_Master", Value=40301)]
        Pvp_Start_Not_Master = 40301,
            
        /// <summary>
        /// Value 40302 (One_Group_Empty) sits between the master code and the preparation code.
        /// Start failures here are four values in all, 40300 to 40303.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Start_One_Group_Empty", Value=40302)]
        Pvp_Start_One_Group_Empty = 40302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Start_Not_All_Prepared", Value=40303)]
        Pvp_Start_Not_All_Prepared = 40303,
            
        /// <summary>
        /// Pvp_JoinRoom holds 40400 to 40404. Level_Invalid (40402) and Level_Less_Than_Require
        /// (40404) are separate values that both concern level.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_JoinRoom_Is_Gameing", Value=40400)]
        Pvp_JoinRoom_Is_Gameing = 40400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_JoinRoom_Room_Not_Exists", Value=40401)]
        Pvp_JoinRoom_Room_Not_Exists = 40401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_JoinRoom_Level_Invalid", Value=40402)]
        Pvp_JoinRoom_Level_Invalid = 40402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_JoinRoom_Room_Is_Full", Value=40403)]
        Pvp_JoinRoom_Room_Is_Full = 40403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_JoinRoom_Level_Less_Than_Require", Value=40404)]
        Pvp_JoinRoom_Level_Less_Than_Require = 40404,
            
        /// <summary>
        /// RequestReward takes 40500–40501, and StartMatch takes 40600–40603. The suffix Reward_Yet
        /// is 40501 here and 30901 in the Pve range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_RequestReward_Not_Finish", Value=40500)]
        Pvp_RequestReward_Not_Finish = 40500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_RequestReward_Reward_Yet", Value=40501)]
        Pvp_RequestReward_Reward_Yet = 40501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_StartMatch_Invalid_Status", Value=40600)]
        Pvp_StartMatch_Invalid_Status = 40600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_StartMatch_Not_Master", Value=40601)]
        Pvp_StartMatch_Not_Master = 40601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_StartMatch_Not_All_Prepare", Value=40602)]
        Pvp_StartMatch_Not_All_Prepare = 40602,
            
        /// <summary>
        /// Value 40603 closes Pvp_StartMatch. It is the only member in these hundreds with an
        /// Escape_Time_Limit suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_StartMatch_Escape_Time_Limit", Value=40603)]
        Pvp_StartMatch_Escape_Time_Limit = 40603,
            
        /// <summary>
        /// Pvp_Kick uses 40700 to 40703, with the same last digits per suffix as Pve_Kick at
        /// 32800–32803. A value in one range maps to the other by adding or subtracting 7900.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Kick_Invalid_Status", Value=40700)]
        Pvp_Kick_Invalid_Status = 40700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Kick_Cant_Yourself", Value=40701)]
        Pvp_Kick_Cant_Yourself = 40701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Kick_Not_Master", Value=40702)]
        Pvp_Kick_Not_Master = 40702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_Kick_Invalid_Role_Id", Value=40703)]
        Pvp_Kick_Invalid_Role_Id = 40703,
            
        /// <summary>
        /// The Contest codes are ContestMatch at 40800–40801 and ContestReward at 40900–40901. They
        /// are the last values before the Raid block at 50000. Other Pvp-prefixed codes appear
        /// again at 380000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ContestMatch_Not_Open", Value=40800)]
        Pvp_ContestMatch_Not_Open = 40800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ContestMatch_Limit_Time", Value=40801)]
        Pvp_ContestMatch_Limit_Time = 40801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ContestReward_Reward_Yet", Value=40900)]
        Pvp_ContestReward_Reward_Yet = 40900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ContestReward_Cant_Reward", Value=40901)]
        Pvp_ContestReward_Cant_Reward = 40901,
            
        /// <summary>
        /// The Raid codes start at 50000, with MapEnter at 50000–50002. Worked example: 50303 is
        /// the 50000 block, plus hundred 300 for Attack, plus failure 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_MapEnter_UserHasIn", Value=50000)]
        Raid_MapEnter_UserHasIn = 50000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_MapEnter_MapNotExists", Value=50001)]
        Raid_MapEnter_MapNotExists = 50001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_MapEnter_Dead", Value=50002)]
        Raid_MapEnter_Dead = 50002,
            
        /// <summary>
        /// Stop (50100–50101) and Repair (50200–50201) each pair an Invalid code at ...00 with a
        /// Dead code at ...01, so the last digit alone tells the two cases apart in both hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Stop_Invalid", Value=50100)]
        Raid_Stop_Invalid = 50100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Stop_Dead", Value=50101)]
        Raid_Stop_Dead = 50101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Repair_Invalid", Value=50200)]
        Raid_Repair_Invalid = 50200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Repair_Dead", Value=50201)]
        Raid_Repair_Dead = 50201,
            
        /// <summary>
        /// Raid_Attack runs from 50300 to 50305, six values with no gaps. Attacker_Dead is first at
        /// 50300, as it is in the AttackHurt hundred at 50400.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Attacker_Dead", Value=50300)]
        Raid_Attack_Attacker_Dead = 50300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Invalid_Attacker", Value=50301)]
        Raid_Attack_Invalid_Attacker = 50301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Invalid_Skill_Id", Value=50302)]
        Raid_Attack_Invalid_Skill_Id = 50302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Cooldown", Value=50303)]
        Raid_Attack_Cooldown = 50303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Not_Enough_Hp", Value=50304)]
        Raid_Attack_Not_Enough_Hp = 50304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Attack_Not_Enough_Mp", Value=50305)]
        Raid_Attack_Not_Enough_Mp = 50305,
            
        /// <summary>
        /// The 50400 hundred starts with three Raid_AttackHurt members and continues with two
        /// GAME_GROUND members at 50403–50404. The name prefix changes but the hundred does not, so
        /// a range check on 50400–50499 covers all five.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_AttackHurt_Attacker_Dead", Value=50400)]
        Raid_AttackHurt_Attacker_Dead = 50400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_AttackHurt_Invalid_Attacker", Value=50401)]
        Raid_AttackHurt_Invalid_Attacker = 50401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_AttackHurt_Invalid_Skill_Id", Value=50402)]
        Raid_AttackHurt_Invalid_Skill_Id = 50402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_GROUND_TARGET_DEAD_FAIL", Value=50403)]
        GAME_GROUND_TARGET_DEAD_FAIL = 50403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_GROUND_TARGET_BORN_FAIL", Value=50404)]
        GAME_GROUND_TARGET_BORN_FAIL = 50404,
            
        /// <summary>
        /// Revive takes 50500–50503, Loading takes 50600, PropsItem takes 50700–50701, and a single
        /// summon code sits at 50800. Each is one hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Revive_Alive_Yet", Value=50500)]
        Raid_Revive_Alive_Yet = 50500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Revive_Not_In_Fight", Value=50501)]
        Raid_Revive_Not_In_Fight = 50501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Revive_Times_Limit_Max", Value=50502)]
        Raid_Revive_Times_Limit_Max = 50502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Revive_Diamond_Not_Enough", Value=50503)]
        Raid_Revive_Diamond_Not_Enough = 50503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_Loading_Timeout", Value=50600)]
        Raid_Loading_Timeout = 50600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_PropsItem_Item_Not_Exists", Value=50700)]
        Raid_PropsItem_Item_Not_Exists = 50700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Raid_PropsItem_Actor_Not_Props", Value=50701)]
        Raid_PropsItem_Actor_Not_Props = 50701,
            
        /// <summary>
        /// Value 50800 is the last Raid-block member, although it is spelled in upper case with a
        /// GAME_SCENE prefix. The values 50801–59999 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SCENE_NOT_SUMMON_TIMES", Value=50800)]
        GAME_SCENE_NOT_SUMMON_TIMES = 50800,
            
        /// <summary>
        /// The package (Pkg) codes start at 60000. UseItem takes six values, 60000 to 60005, with
        /// no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Num_Not_Enough", Value=60000)]
        Pkg_UseItem_Num_Not_Enough = 60000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Check_Num_Not_Enough", Value=60001)]
        Pkg_UseItem_Check_Num_Not_Enough = 60001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Career_Is_Error", Value=60002)]
        Pkg_UseItem_Career_Is_Error = 60002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Role_Level_Not_Enough", Value=60003)]
        Pkg_UseItem_Role_Level_Not_Enough = 60003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Item_Data_Not_Find", Value=60004)]
        Pkg_UseItem_Item_Data_Not_Find = 60004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UseItem_Cant_Use", Value=60005)]
        Pkg_UseItem_Cant_Use = 60005,
            
        /// <summary>
        /// SellItem takes 60100–60101, SynthesisBook takes 60200, and AddPackageSize takes
        /// 60300–60302. Each sits in its own hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_SellItem_Num_Not_Enough", Value=60100)]
        Pkg_SellItem_Num_Not_Enough = 60100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_SellItem_Item_Cant_Sell", Value=60101)]
        Pkg_SellItem_Item_Cant_Sell = 60101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_SynthesisBook_Num_Not_Enough", Value=60200)]
        Pkg_SynthesisBook_Num_Not_Enough = 60200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_AddPackageSize_Money_Not_Enough", Value=60300)]
        Pkg_AddPackageSize_Money_Not_Enough = 60300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_AddPackageSize_Already_Max", Value=60301)]
        Pkg_AddPackageSize_Already_Max = 60301,
            
        /// <summary>
        /// Value 60302 is the third AddPackageSize code. The member identifier is used exactly as
        /// written in both C# and the ProtoEnum Name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_addPackageSize_Cost_Item_Num_Not_Enough", Value=60302)]
        Pkg_addPackageSize_Cost_Item_Num_Not_Enough = 60302,
            
        /// <summary>
        /// Pkg_Wear uses 60400 to 60405, six values. Equip_Not_Find at 60404 is distinct from
        /// Equip_FindEquipByPosition_Equip_Not_Find at 80300.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Item_Data_Not_Find", Value=60400)]
        Pkg_Wear_Item_Data_Not_Find = 60400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Career_Dont_Right", Value=60401)]
        Pkg_Wear_Career_Dont_Right = 60401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Requir_Level_Not_Enough", Value=60402)]
        Pkg_Wear_Requir_Level_Not_Enough = 60402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Not_Role_Or_Pet_Equip", Value=60403)]
        Pkg_Wear_Not_Role_Or_Pet_Equip = 60403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Equip_Not_Find", Value=60404)]
        Pkg_Wear_Equip_Not_Find = 60404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Wear_Change_Equip_Error", Value=60405)]
        Pkg_Wear_Change_Equip_Error = 60405,
            
        /// <summary>
        /// The Discomposite codes take three hundreds: green at 60500–60501, blue at 60600–60601,
        /// and general at 60700–60703.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_DiscompositeGreen_Not_Find", Value=60500)]
        Pkg_DiscompositeGreen_Not_Find = 60500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_DiscompositeGreen_Discomposite_Fail", Value=60501)]
        Pkg_DiscompositeGreen_Discomposite_Fail = 60501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_DiscompositeBlue_Not_Find", Value=60600)]
        Pkg_DiscompositeBlue_Not_Find = 60600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_DiscompositeBlue_Discomposite_Fail", Value=60601)]
        Pkg_DiscompositeBlue_Discomposite_Fail = 60601,
            
        /// <summary>
        /// The general Discomposite hundred holds four values, 60700 to 60703. The Item_Not_Find
        /// code comes first, as Not_Find does in the green and blue pairs above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Discomposite_Item_Not_Find", Value=60700)]
        Pkg_Discomposite_Item_Not_Find = 60700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Discomposite_Item_Type_Error", Value=60701)]
        Pkg_Discomposite_Item_Type_Error = 60701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Discomposite_Item_Number_Not_Enough", Value=60702)]
        Pkg_Discomposite_Item_Number_Not_Enough = 60702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Discomposite_Item_Cant_Discomposite", Value=60703)]
        Pkg_Discomposite_Item_Cant_Discomposite = 60703,
            
        /// <summary>
        /// The fashion operations are WearFashion at 60800–60802, UnWearFashion at 60900–60902,
        /// BuyFashion at 61000–61003 and FashionExtendTime at 61100–61105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_WearFashion_Data_Not_Find", Value=60800)]
        Pkg_WearFashion_Data_Not_Find = 60800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_WearFashion_Not_Find_Fashion", Value=60801)]
        Pkg_WearFashion_Not_Find_Fashion = 60801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_WearFashion_Fashion_Already_Wear", Value=60802)]
        Pkg_WearFashion_Fashion_Already_Wear = 60802,
            
        /// <summary>
        /// Within UnWearFashion the Data_Not_Find code is last (60902), while in WearFashion it is
        /// first (60800). A shared suffix does not imply a shared last digit.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UnWearFashion_Fashion_Not_Find", Value=60900)]
        Pkg_UnWearFashion_Fashion_Not_Find = 60900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UnWearFashion_Fashion_Not_Wear", Value=60901)]
        Pkg_UnWearFashion_Fashion_Not_Wear = 60901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_UnWearFashion_Data_Not_Find", Value=60902)]
        Pkg_UnWearFashion_Data_Not_Find = 60902,
            
        /// <summary>
        /// BuyFashion starts at 61000, where the package block's hundreds roll into the thousands
        /// digit. It holds four values, 61000 to 61003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_BuyFashion_Data_Not_Find", Value=61000)]
        Pkg_BuyFashion_Data_Not_Find = 61000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_BuyFashion_Diamond_Not_Enough", Value=61001)]
        Pkg_BuyFashion_Diamond_Not_Enough = 61001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_BuyFashion_Item_Not_Enough", Value=61002)]
        Pkg_BuyFashion_Item_Not_Enough = 61002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_BuyFashion_Already_Exist", Value=61003)]
        Pkg_BuyFashion_Already_Exist = 61003,
            
        /// <summary>
        /// FashionExtendTime has six members, 61100 to 61105, and is the largest fashion hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Fashion_Not_Find", Value=61100)]
        Pkg_FashionExtendTime_Fashion_Not_Find = 61100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Data_Not_Find", Value=61101)]
        Pkg_FashionExtendTime_Data_Not_Find = 61101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Extend_Time_Type", Value=61102)]
        Pkg_FashionExtendTime_Extend_Time_Type = 61102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Already_Not_Time_Limit", Value=61103)]
        Pkg_FashionExtendTime_Already_Not_Time_Limit = 61103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Diamond_Not_Enough", Value=61104)]
        Pkg_FashionExtendTime_Diamond_Not_Enough = 61104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_FashionExtendTime_Item_Not_Enough", Value=61105)]
        Pkg_FashionExtendTime_Item_Not_Enough = 61105,
            
        /// <summary>
        /// The Ticket codes, 61200 to 61202, end the package block. The values 61203–69999 have no
        /// member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Ticket_Use_Not_Exist", Value=61200)]
        Pkg_Ticket_Use_Not_Exist = 61200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Ticket_Use_Not_Enough", Value=61201)]
        Pkg_Ticket_Use_Not_Enough = 61201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pkg_Ticket_Use_Time_Over", Value=61202)]
        Pkg_Ticket_Use_Time_Over = 61202,
            
        /// <summary>
        /// The Skill codes start at 70000: UpgradeLevel at 70000–70003, ActivateRune at
        /// 70100–70103, SwitchSkill at 70200–70201 and SwitchRune at 70300–70302.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_UpgradeLevel_Level_Max", Value=70000)]
        Skill_UpgradeLevel_Level_Max = 70000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_UpgradeLevel_Unless_Level", Value=70001)]
        Skill_UpgradeLevel_Unless_Level = 70001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_UpgradeLevel_Not_Enough_Gold", Value=70002)]
        Skill_UpgradeLevel_Not_Enough_Gold = 70002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_UpgradeLevel_Not_Enough_Essence", Value=70003)]
        Skill_UpgradeLevel_Not_Enough_Essence = 70003,
            
        /// <summary>
        /// ActivateRune and SwitchSkill both start with Invalid_SkillId at ...00 and Skill_Not_Open
        /// at ...01, so the last digit means the same thing across those two hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_ActivateRune_Invalid_SkillId", Value=70100)]
        Skill_ActivateRune_Invalid_SkillId = 70100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_ActivateRune_Skill_Not_Open", Value=70101)]
        Skill_ActivateRune_Skill_Not_Open = 70101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_ActivateRune_Not_Enough_Item", Value=70102)]
        Skill_ActivateRune_Not_Enough_Item = 70102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_ActivateRune_Has_Exists", Value=70103)]
        Skill_ActivateRune_Has_Exists = 70103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_SwitchSkill_Invalid_SkillId", Value=70200)]
        Skill_SwitchSkill_Invalid_SkillId = 70200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_SwitchSkill_Skill_Not_Open", Value=70201)]
        Skill_SwitchSkill_Skill_Not_Open = 70201,
            
        /// <summary>
        /// SwitchRune repeats that ...00 and ...01 pattern and adds Rune_Not_Open at 70302. It is
        /// the last Skill code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_SwitchRune_Invalid_SkillId", Value=70300)]
        Skill_SwitchRune_Invalid_SkillId = 70300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_SwitchRune_Skill_Not_Open", Value=70301)]
        Skill_SwitchRune_Skill_Not_Open = 70301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_SwitchRune_Rune_Not_Open", Value=70302)]
        Skill_SwitchRune_Rune_Not_Open = 70302,
            
        /// <summary>
        /// The Equip block runs from 80000. PowerEquip takes 80000 to 80003, four values with no
        /// gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PowerEquip_Money_Not_Enough", Value=80000)]
        Equip_PowerEquip_Money_Not_Enough = 80000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PowerEquip_Item_Not_Exist", Value=80001)]
        Equip_PowerEquip_Item_Not_Exist = 80001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PowerEquip_Item_Cant_Exceed_Role_Level", Value=80002)]
        Equip_PowerEquip_Item_Cant_Exceed_Role_Level = 80002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PowerEquip_Need_Item_Number_Not_Enough", Value=80003)]
        Equip_PowerEquip_Need_Item_Number_Not_Enough = 80003,
            
        /// <summary>
        /// PromoteEquip is the largest Equip sub-range, with ten values from 80100 to 80109 and no
        /// gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Cant_Exceed_Role_Level", Value=80100)]
        Equip_PromoteEquip_Cant_Exceed_Role_Level = 80100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Item_Need_Not_Enough", Value=80101)]
        Equip_PromoteEquip_Item_Need_Not_Enough = 80101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Item_Not_Exist", Value=80102)]
        Equip_PromoteEquip_Item_Not_Exist = 80102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Dont_Next_Level", Value=80103)]
        Equip_PromoteEquip_Dont_Next_Level = 80103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Role_Level_Not_Enough", Value=80104)]
        Equip_PromoteEquip_Role_Level_Not_Enough = 80104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_BlueDiamond_Not_Enough", Value=80105)]
        Equip_PromoteEquip_BlueDiamond_Not_Enough = 80105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Cant_Promote", Value=80106)]
        Equip_PromoteEquip_Cant_Promote = 80106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Vip_Lv_Limit", Value=80107)]
        Equip_PromoteEquip_Vip_Lv_Limit = 80107,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Item_Data_Not_Find", Value=80108)]
        Equip_PromoteEquip_Item_Data_Not_Find = 80108,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_PromoteEquip_Item_Quality_Not_Orange", Value=80109)]
        Equip_PromoteEquip_Item_Quality_Not_Orange = 80109,
            
        /// <summary>
        /// EquipSuccinct takes 80200 to 80205. Like PromoteEquip, it has a Vip_Lv_Limit code, at
        /// 80204 here and 80107 there.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Need_Item_Not_Enough", Value=80200)]
        Equip_EquipSuccinct_Need_Item_Not_Enough = 80200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Need_Blue_Diamond_Not_Enough", Value=80201)]
        Equip_EquipSuccinct_Need_Blue_Diamond_Not_Enough = 80201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Item_Not_Exist", Value=80202)]
        Equip_EquipSuccinct_Item_Not_Exist = 80202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Cant_Succinct", Value=80203)]
        Equip_EquipSuccinct_Cant_Succinct = 80203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Vip_Lv_Limit", Value=80204)]
        Equip_EquipSuccinct_Vip_Lv_Limit = 80204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_EquipSuccinct_Cant_Find_Property_Data", Value=80205)]
        Equip_EquipSuccinct_Cant_Find_Property_Data = 80205,
            
        /// <summary>
        /// Values 80300 and 80400 each hold one lookup code, for FindEquipByPosition and
        /// FindRoleEquip. Each has a hundred to itself.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_FindEquipByPosition_Equip_Not_Find", Value=80300)]
        Equip_FindEquipByPosition_Equip_Not_Find = 80300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_FindRoleEquip_Cant_Find_Property_Data", Value=80400)]
        Equip_FindRoleEquip_Cant_Find_Property_Data = 80400,
            
        /// <summary>
        /// ReceivePowerReward takes 80500 to 80503. Equip_Not_Find comes last here at 80503.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_ReceivePowerReward_Power_Lv_Dont_Enough", Value=80500)]
        Equip_ReceivePowerReward_Power_Lv_Dont_Enough = 80500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_ReceivePowerReward_No_More_High_Lv_Can_Receive", Value=80501)]
        Equip_ReceivePowerReward_No_More_High_Lv_Can_Receive = 80501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_ReceivePowerReward_Already_Max_Lv", Value=80502)]
        Equip_ReceivePowerReward_Already_Max_Lv = 80502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_ReceivePowerReward_Equip_Not_Find", Value=80503)]
        Equip_ReceivePowerReward_Equip_Not_Find = 80503,
            
        /// <summary>
        /// Refine takes 80600–80603, Gild takes 80700–80701 and Advanced takes 80800–80803. Max is
        /// the first member of each of those three hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Refine_Max", Value=80600)]
        Equip_Refine_Max = 80600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Refine_Not_Enough_Item", Value=80601)]
        Equip_Refine_Not_Enough_Item = 80601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Refine_Not_Enough_Gold", Value=80602)]
        Equip_Refine_Not_Enough_Gold = 80602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Refine_Invalid_Items", Value=80603)]
        Equip_Refine_Invalid_Items = 80603,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Gild_Max", Value=80700)]
        Equip_Gild_Max = 80700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Gild_Item_Not_Enough", Value=80701)]
        Equip_Gild_Item_Not_Enough = 80701,
            
        /// <summary>
        /// The Advanced hundred ends at 80803, the largest Equip value. The values 80804–89999 have
        /// no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Advanced_Position_Null", Value=80800)]
        Equip_Advanced_Position_Null = 80800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Advanced_Max", Value=80801)]
        Equip_Advanced_Max = 80801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Advanced_Not_Enough_Item", Value=80802)]
        Equip_Advanced_Not_Enough_Item = 80802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Equip_Advanced_Not_Enough_Gold", Value=80803)]
        Equip_Advanced_Not_Enough_Gold = 80803,
            
        /// <summary>
        /// The Chat codes start at 90000. Its hundreds are 90000 for world chat, 90100–90102 for
        /// private messages, 90300–90301 and 90400–90402, and the 90200 hundred has no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendWorldMessage_No_Detail", Value=90000)]
        Chat_SendWorldMessage_No_Detail = 90000,
            
        /// <summary>
        /// Private-message failures take 90100 to 90102. Target_Role_Not_Online is first, ahead of
        /// the No_Detail suffix that comes first in the 90000 and 90300 hundreds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendPrivateMessage_Target_Role_Not_Online", Value=90100)]
        Chat_SendPrivateMessage_Target_Role_Not_Online = 90100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendPrivateMessage_No_Detail", Value=90101)]
        Chat_SendPrivateMessage_No_Detail = 90101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendPrivateMessage_Dont_Send_Self", Value=90102)]
        Chat_SendPrivateMessage_Dont_Send_Self = 90102,
            
        /// <summary>
        /// Values 90300 and 90301 share the No_Detail suffix with 90000 and 90101. There are four
        /// No_Detail codes in the Chat block, each with its own value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendChatMessage_No_Detail", Value=90300)]
        Chat_SendChatMessage_No_Detail = 90300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendSystemMessage_No_Detail", Value=90301)]
        Chat_SendSystemMessage_No_Detail = 90301,
            
        /// <summary>
        /// The 90400 hundred holds three values. Its third member, CHAT_COIN_NOT_ENOUGH, is spelled
        /// in upper case but still follows as 90402.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendMessage_Not_Enough_Level", Value=90400)]
        Chat_SendMessage_Not_Enough_Level = 90400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Chat_SendMessage_Interval_Limit", Value=90401)]
        Chat_SendMessage_Interval_Limit = 90401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CHAT_COIN_NOT_ENOUGH", Value=90402)]
        CHAT_COIN_NOT_ENOUGH = 90402,
            
        /// <summary>
        /// The Contact codes start at 100000, the first six-digit value. It still encodes in three
        /// varint bytes because it is below 2097152. AddFriend takes 100000 to 100005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Already_Friend", Value=100000)]
        Contact_AddFriend_Already_Friend = 100000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Already_Friend_Apply", Value=100001)]
        Contact_AddFriend_Already_Friend_Apply = 100001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Dont_Add_Self", Value=100002)]
        Contact_AddFriend_Dont_Add_Self = 100002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Target_Role_Not_Exist", Value=100003)]
        Contact_AddFriend_Target_Role_Not_Exist = 100003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Friends_Size_Max", Value=100004)]
        Contact_AddFriend_Friends_Size_Max = 100004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriend_Target_Friends_Size_Max", Value=100005)]
        Contact_AddFriend_Target_Friends_Size_Max = 100005,
            
        /// <summary>
        /// DelFriend holds the single value 100100. AddFriendByName then takes 100200 to 100204 and
        /// reuses some AddFriend suffixes with different last digits; Already_Friend is 100000 in
        /// AddFriend and 100202 here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_DelFriend_Not_Exist", Value=100100)]
        Contact_DelFriend_Not_Exist = 100100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriendByName_Target_Role_Not_Exist", Value=100200)]
        Contact_AddFriendByName_Target_Role_Not_Exist = 100200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriendByName_Dont_Add_Self", Value=100201)]
        Contact_AddFriendByName_Dont_Add_Self = 100201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriendByName_Already_Friend", Value=100202)]
        Contact_AddFriendByName_Already_Friend = 100202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriendByName_Already_Friend_Apply", Value=100203)]
        Contact_AddFriendByName_Already_Friend_Apply = 100203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_AddFriendByName_Friends_Size_Max", Value=100204)]
        Contact_AddFriendByName_Friends_Size_Max = 100204,
            
        /// <summary>
        /// Refuse takes 100300–100301, SearchFriend takes 100400, and CancelApply takes
        /// 100500–100501.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_Refuse_Not_Friend", Value=100300)]
        Contact_Refuse_Not_Friend = 100300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_Refuse_Not_Waiting", Value=100301)]
        Contact_Refuse_Not_Waiting = 100301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_SearchFriend_String_Length_Limit", Value=100400)]
        Contact_SearchFriend_String_Length_Limit = 100400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_CancelApply_Target_Cant_Is_Self", Value=100500)]
        Contact_CancelApply_Target_Cant_Is_Self = 100500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_CancelApply_Not_Apply", Value=100501)]
        Contact_CancelApply_Not_Apply = 100501,
            
        /// <summary>
        /// The next five operation groups run from 100600 to 101002. They hold one member at
        /// 100600, then three at 100700–100702, five at 100800–100804, three at 100900–100902 and
        /// three at 101000–101002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_FindKaKao_No_Kakao_Id", Value=100600)]
        Contact_FindKaKao_No_Kakao_Id = 100600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGetGift_No_Kakao_Id", Value=100700)]
        Contact_KaKaoGetGift_No_Kakao_Id = 100700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGetGift_No_Gift", Value=100701)]
        Contact_KaKaoGetGift_No_Gift = 100701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGetGift_Time_Out", Value=100702)]
        Contact_KaKaoGetGift_Time_Out = 100702,
            
        /// <summary>
        /// This group holds five values, 100800 to 100804, and is the largest of the five groups
        /// that start at 100600.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGiveGift_No_Kakao_Id", Value=100800)]
        Contact_KaKaoGiveGift_No_Kakao_Id = 100800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGiveGift_Give_Max", Value=100801)]
        Contact_KaKaoGiveGift_Give_Max = 100801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGiveGift_Alreade_Give", Value=100802)]
        Contact_KaKaoGiveGift_Alreade_Give = 100802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGiveGift_Max_Limit", Value=100803)]
        Contact_KaKaoGiveGift_Max_Limit = 100803,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoGiveGift_Not_Can_Send", Value=100804)]
        Contact_KaKaoGiveGift_Not_Can_Send = 100804,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationGiftGet_Not_Find_Gift", Value=100900)]
        Contact_KaKaoInvitationGiftGet_Not_Find_Gift = 100900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationGiftGet_Number_Not_Enough", Value=100901)]
        Contact_KaKaoInvitationGiftGet_Number_Not_Enough = 100901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationGiftGet_Already_Get", Value=100902)]
        Contact_KaKaoInvitationGiftGet_Already_Get = 100902,
            
        /// <summary>
        /// Value 101000 carries the hundreds count past 9 into the thousands digit, as 31000 does
        /// in the Pve range. It begins the last Contact group, 101000 to 101002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationToRole_CD", Value=101000)]
        Contact_KaKaoInvitationToRole_CD = 101000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationToRole_Max", Value=101001)]
        Contact_KaKaoInvitationToRole_Max = 101001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Contact_KaKaoInvitationToRole_Target_Already_Create", Value=101002)]
        Contact_KaKaoInvitationToRole_Target_Already_Create = 101002,
            
        /// <summary>
        /// The Pet codes start at 110000. FindPetInfo holds 110000, SkillStudy holds 110100–110103,
        /// and SkillUpGrade holds 110200–110204.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_FindPetInfo_No_Pet", Value=110000)]
        Pet_FindPetInfo_No_Pet = 110000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillStudy_No_Skill_Data", Value=110100)]
        Pet_SkillStudy_No_Skill_Data = 110100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillStudy_No_Pet", Value=110101)]
        Pet_SkillStudy_No_Pet = 110101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillStudy_Need_Item_Not_Enough", Value=110102)]
        Pet_SkillStudy_Need_Item_Not_Enough = 110102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillStudy_Rank_Limit", Value=110103)]
        Pet_SkillStudy_Rank_Limit = 110103,
            
        /// <summary>
        /// SkillUpGrade holds five values. Gold and Essence shortfalls are 110203 and 110204, the
        /// same final pair that Skill_UpgradeLevel uses at 70002–70003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillUpGrade_Pet_No_This_Skill", Value=110200)]
        Pet_SkillUpGrade_Pet_No_This_Skill = 110200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillUpGrade_Skill_Level_Max", Value=110201)]
        Pet_SkillUpGrade_Skill_Level_Max = 110201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillUpGrade_Role_Level_Limit", Value=110202)]
        Pet_SkillUpGrade_Role_Level_Limit = 110202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillUpGrade_Gold_Not_Enough", Value=110203)]
        Pet_SkillUpGrade_Gold_Not_Enough = 110203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SkillUpGrade_Essence_Not_Enough", Value=110204)]
        Pet_SkillUpGrade_Essence_Not_Enough = 110204,
            
        /// <summary>
        /// SetModel holds 110300, ModifyPetName holds 110400–110402, and PetUpGrade holds
        /// 110500–110505.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetModel_Model_Already_Exist", Value=110300)]
        Pet_SetModel_Model_Already_Exist = 110300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ModifyPetName_Name_Length_Limit", Value=110400)]
        Pet_ModifyPetName_Name_Length_Limit = 110400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ModifyPetName_Exist_Filter_Word", Value=110401)]
        Pet_ModifyPetName_Exist_Filter_Word = 110401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ModifyPetName_No_Pet", Value=110402)]
        Pet_ModifyPetName_No_Pet = 110402,
            
        /// <summary>
        /// PetUpGrade has six values, 110500 to 110505. No_Pet comes first, as it does in
        /// ModifyPetName's last slot (110402) and PetAdvanced's first slot (110600).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_No_Pet", Value=110500)]
        Pet_PetUpGrade_No_Pet = 110500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_Not_Find_Data", Value=110501)]
        Pet_PetUpGrade_Not_Find_Data = 110501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_Gold_Not_Enough", Value=110502)]
        Pet_PetUpGrade_Gold_Not_Enough = 110502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_Level_Limit", Value=110503)]
        Pet_PetUpGrade_Level_Limit = 110503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_Item_Not_Enough", Value=110504)]
        Pet_PetUpGrade_Item_Not_Enough = 110504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetUpGrade_Money_Type_Not_Find", Value=110505)]
        Pet_PetUpGrade_Money_Type_Not_Find = 110505,
            
        /// <summary>
        /// PetAdvanced holds seven values, 110600 to 110606. It and PetUpGrade are the only Pet
        /// hundreds with six or more members below 111000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_No_Pet", Value=110600)]
        Pet_PetAdvanced_No_Pet = 110600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_Level_Exp_Not_Full", Value=110601)]
        Pet_PetAdvanced_Level_Exp_Not_Full = 110601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_BlueDiamond_Not_Enough", Value=110602)]
        Pet_PetAdvanced_BlueDiamond_Not_Enough = 110602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_Item_Not_Enough", Value=110603)]
        Pet_PetAdvanced_Item_Not_Enough = 110603,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_Vip_Lv_Limit", Value=110604)]
        Pet_PetAdvanced_Vip_Lv_Limit = 110604,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_Rank_Limit", Value=110605)]
        Pet_PetAdvanced_Rank_Limit = 110605,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_PetAdvanced_Role_Level_Limit", Value=110606)]
        Pet_PetAdvanced_Role_Level_Limit = 110606,
            
        /// <summary>
        /// FindCulture holds 110700, Culture holds 110800–110803, SaveCulture holds 110900 and
        /// CancelCulture holds 111000. CancelCulture moves into the next thousand.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_FindCulture_No_Message", Value=110700)]
        Pet_FindCulture_No_Message = 110700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Culture_No_Pet", Value=110800)]
        Pet_Culture_No_Pet = 110800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Culture_No_Culture_Data", Value=110801)]
        Pet_Culture_No_Culture_Data = 110801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Culture_Money_Not_Enough", Value=110802)]
        Pet_Culture_Money_Not_Enough = 110802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Culture_Rank_Not_Enough", Value=110803)]
        Pet_Culture_Rank_Not_Enough = 110803,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SaveCulture_No_This_Culture", Value=110900)]
        Pet_SaveCulture_No_This_Culture = 110900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_CancelCulture_No_This_Culture", Value=111000)]
        Pet_CancelCulture_No_This_Culture = 111000,
            
        /// <summary>
        /// Buy holds 111100–111103, ExchangePet holds 111200–111201, and Evolution holds
        /// 111300–111303.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Buy_Diamond_Not_Enough", Value=111100)]
        Pet_Buy_Diamond_Not_Enough = 111100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Buy_Item_Not_Enough", Value=111101)]
        Pet_Buy_Item_Not_Enough = 111101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Buy_Pet_Already_Exist", Value=111102)]
        Pet_Buy_Pet_Already_Exist = 111102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Buy_Not_Find_Pet_Data", Value=111103)]
        Pet_Buy_Not_Find_Pet_Data = 111103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ExchangePet_Not_Find_Pet", Value=111200)]
        Pet_ExchangePet_Not_Find_Pet = 111200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ExchangePet_Already_Fighting", Value=111201)]
        Pet_ExchangePet_Already_Fighting = 111201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Evolution_Not_Find_Pet", Value=111300)]
        Pet_Evolution_Not_Find_Pet = 111300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Evolution_Already_Max", Value=111301)]
        Pet_Evolution_Already_Max = 111301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Evolution_Rank_Not_Enough", Value=111302)]
        Pet_Evolution_Rank_Not_Enough = 111302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Evolution_Item_Not_Enough", Value=111303)]
        Pet_Evolution_Item_Not_Enough = 111303,
            
        /// <summary>
        /// ActiveDefendPage (111400–111405) and DefendUpgrade (111500–111505) each have six
        /// members. Both end with a Not_Find_Money_Type code in the ...05 slot.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Not_Find_Data", Value=111400)]
        Pet_ActiveDefendPage_Not_Find_Data = 111400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Level_Not_Enough", Value=111401)]
        Pet_ActiveDefendPage_Level_Not_Enough = 111401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Already_Has_Defend", Value=111402)]
        Pet_ActiveDefendPage_Already_Has_Defend = 111402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Item_Not_Enough", Value=111403)]
        Pet_ActiveDefendPage_Item_Not_Enough = 111403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Gold_Not_Enough", Value=111404)]
        Pet_ActiveDefendPage_Gold_Not_Enough = 111404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveDefendPage_Not_Find_Money_Type", Value=111405)]
        Pet_ActiveDefendPage_Not_Find_Money_Type = 111405,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Not_Find_Data", Value=111500)]
        Pet_DefendUpgrade_Not_Find_Data = 111500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Page_Not_Open", Value=111501)]
        Pet_DefendUpgrade_Page_Not_Open = 111501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Already_Max_Quality", Value=111502)]
        Pet_DefendUpgrade_Already_Max_Quality = 111502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Item_Not_Enough", Value=111503)]
        Pet_DefendUpgrade_Item_Not_Enough = 111503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Gold_Not_Enough", Value=111504)]
        Pet_DefendUpgrade_Gold_Not_Enough = 111504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_DefendUpgrade_Not_Find_Money_Type", Value=111505)]
        Pet_DefendUpgrade_Not_Find_Money_Type = 111505,
            
        /// <summary>
        /// ReceiveDig holds 111600–111602, and SetDefend holds 111700–111704.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ReceiveDig_Not_Start_Dig", Value=111600)]
        Pet_ReceiveDig_Not_Start_Dig = 111600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ReceiveDig_Time_Not_Enough", Value=111601)]
        Pet_ReceiveDig_Time_Not_Enough = 111601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ReceiveDig_Not_Find_Pet_Receive_Data", Value=111602)]
        Pet_ReceiveDig_Not_Find_Pet_Receive_Data = 111602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDefend_Page_Not_Open", Value=111700)]
        Pet_SetDefend_Page_Not_Open = 111700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDefend_Pet_Not_Find", Value=111701)]
        Pet_SetDefend_Pet_Not_Find = 111701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDefend_Pet_Already_Fight", Value=111702)]
        Pet_SetDefend_Pet_Already_Fight = 111702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDefend_Pet_Already_Defend", Value=111703)]
        Pet_SetDefend_Pet_Already_Defend = 111703,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDefend_Page_Already_Has_Pet", Value=111704)]
        Pet_SetDefend_Page_Already_Has_Pet = 111704,
            
        /// <summary>
        /// SetDig holds 111800–111803, SetFight holds 111900–111904, and SetFollow holds
        /// 112000–112004. The thousands digit rolls over at 112000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDig_Not_Find_Data", Value=111800)]
        Pet_SetDig_Not_Find_Data = 111800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDig_Pet_Number_Limit", Value=111801)]
        Pet_SetDig_Pet_Number_Limit = 111801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDig_Pet_Not_Find", Value=111802)]
        Pet_SetDig_Pet_Not_Find = 111802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetDig_Receive_Not_Get", Value=111803)]
        Pet_SetDig_Receive_Not_Get = 111803,
            
        /// <summary>
        /// SetFight has five values. Already_Defend (111903) and Already_Fight (111904) are
        /// separate from SetDefend's Pet_Already_Fight (111702) and Pet_Already_Defend (111703).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFight_Not_Find_Pet", Value=111900)]
        Pet_SetFight_Not_Find_Pet = 111900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFight_Max_Fight", Value=111901)]
        Pet_SetFight_Max_Fight = 111901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFight_Already_Fight_Position", Value=111902)]
        Pet_SetFight_Already_Fight_Position = 111902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFight_Already_Defend", Value=111903)]
        Pet_SetFight_Already_Defend = 111903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFight_Already_Fight", Value=111904)]
        Pet_SetFight_Already_Fight = 111904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFollow_Pet_Not_Find", Value=112000)]
        Pet_SetFollow_Pet_Not_Find = 112000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFollow_Dont_Follow", Value=112001)]
        Pet_SetFollow_Dont_Follow = 112001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFollow_Already_Follow", Value=112002)]
        Pet_SetFollow_Already_Follow = 112002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFollow_Already_Has_Follow", Value=112003)]
        Pet_SetFollow_Already_Has_Follow = 112003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SetFollow_Fight_Pet_Max", Value=112004)]
        Pet_SetFollow_Fight_Pet_Max = 112004,
            
        /// <summary>
        /// SynthetizeEquip holds eight values, 112100 to 112107, with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Pet_Not_Find", Value=112100)]
        Pet_SynthetizeEquip_Pet_Not_Find = 112100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Compound_Data_Not_Find", Value=112101)]
        Pet_SynthetizeEquip_Compound_Data_Not_Find = 112101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Item_Not_Enough", Value=112102)]
        Pet_SynthetizeEquip_Item_Not_Enough = 112102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Item_Not_Find", Value=112103)]
        Pet_SynthetizeEquip_Item_Not_Find = 112103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Item_Type_Error", Value=112104)]
        Pet_SynthetizeEquip_Item_Type_Error = 112104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Item_Quality_Not_Enough", Value=112105)]
        Pet_SynthetizeEquip_Item_Quality_Not_Enough = 112105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Not_Find_Equip", Value=112106)]
        Pet_SynthetizeEquip_Not_Find_Equip = 112106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SynthetizeEquip_Gold_Not_Enough", Value=112107)]
        Pet_SynthetizeEquip_Gold_Not_Enough = 112107,
            
        /// <summary>
        /// UnWearEquip holds 112200–112201, and WearEquip holds 112300–112301. The values then jump
        /// to 113400, so nothing is assigned from 112302 to 113399.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_UnWearEquip_Not_Find_Pet", Value=112200)]
        Pet_UnWearEquip_Not_Find_Pet = 112200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_UnWearEquip_Equip_Not_Find", Value=112201)]
        Pet_UnWearEquip_Equip_Not_Find = 112201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_WearEquip_Not_Find_Pet", Value=112300)]
        Pet_WearEquip_Not_Find_Pet = 112300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_WearEquip_Item_Already_Wear", Value=112301)]
        Pet_WearEquip_Item_Already_Wear = 112301,
            
        /// <summary>
        /// Decline holds 113400–113402, ActiveSpirit holds 113500–113502, and RecoverySpirit holds
        /// 113600–113602.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Decline_Not_Find_Pet", Value=113400)]
        Pet_Decline_Not_Find_Pet = 113400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Decline_Not_Rest", Value=113401)]
        Pet_Decline_Not_Rest = 113401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Decline_Not_Enough_Diamond", Value=113402)]
        Pet_Decline_Not_Enough_Diamond = 113402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveSpirit_Not_Find_Pet", Value=113500)]
        Pet_ActiveSpirit_Not_Find_Pet = 113500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveSpirit_Not_Find_Money_Type", Value=113501)]
        Pet_ActiveSpirit_Not_Find_Money_Type = 113501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_ActiveSpirit_Item_Not_Enough", Value=113502)]
        Pet_ActiveSpirit_Item_Not_Enough = 113502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_RecoverySpirit_Not_Find_Pet", Value=113600)]
        Pet_RecoverySpirit_Not_Find_Pet = 113600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_RecoverySpirit_No_Spirit_Recovery", Value=113601)]
        Pet_RecoverySpirit_No_Spirit_Recovery = 113601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_RecoverySpirit_Not_Find_Money_Type", Value=113602)]
        Pet_RecoverySpirit_Not_Find_Money_Type = 113602,
            
        /// <summary>
        /// The Sprite codes run from 113700 to 114000. SpriteFollow holds 113700, SpriteDevour
        /// holds 113800–113801, SpriteReward holds seven values at 113900–113906, and
        /// SpriteSelectSkill holds 114000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteFollow_Not_Find_Sprite", Value=113700)]
        Pet_SpriteFollow_Not_Find_Sprite = 113700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteDevour_Max_Level", Value=113800)]
        Pet_SpriteDevour_Max_Level = 113800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteDevour_Not_Enough_Resource", Value=113801)]
        Pet_SpriteDevour_Not_Enough_Resource = 113801,
            
        /// <summary>
        /// SpriteReward's seven members, 113900 through 113906, form the largest hundred in the
        /// Sprite group.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Not_Find_Sprite", Value=113900)]
        Pet_SpriteReward_Not_Find_Sprite = 113900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Sprite_Not_Reward", Value=113901)]
        Pet_SpriteReward_Sprite_Not_Reward = 113901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Not_Enough_Level", Value=113902)]
        Pet_SpriteReward_Not_Enough_Level = 113902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Not_Enough_Diamond", Value=113903)]
        Pet_SpriteReward_Not_Enough_Diamond = 113903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Not_Enough_Combat", Value=113904)]
        Pet_SpriteReward_Not_Enough_Combat = 113904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Not_Enough_Vip", Value=113905)]
        Pet_SpriteReward_Not_Enough_Vip = 113905,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteReward_Type_Not_Support", Value=113906)]
        Pet_SpriteReward_Type_Not_Support = 113906,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_SpriteSelectSkill_Invalid_SkillId", Value=114000)]
        Pet_SpriteSelectSkill_Invalid_SkillId = 114000,
            
        /// <summary>
        /// The Task codes start at 120000. AcceptTask holds ten values, 120000 to 120009, which
        /// fill every last-digit slot from 0 to 9.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Already_Accept_Daily_Task", Value=120000)]
        Task_AcceptTask_Already_Accept_Daily_Task = 120000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Exist_Not_Submit_Daily_Task", Value=120001)]
        Task_AcceptTask_Exist_Not_Submit_Daily_Task = 120001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Not_Active", Value=120002)]
        Task_AcceptTask_Not_Active = 120002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Already_Accept", Value=120003)]
        Task_AcceptTask_Already_Accept = 120003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Not_Find_Task_Info", Value=120004)]
        Task_AcceptTask_Not_Find_Task_Info = 120004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Accept_Condition_Dont_Enough", Value=120005)]
        Task_AcceptTask_Accept_Condition_Dont_Enough = 120005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Daily_Dont_Need_Accept", Value=120006)]
        Task_AcceptTask_Daily_Dont_Need_Accept = 120006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Exp_Accept_Yet", Value=120007)]
        Task_AcceptTask_Exp_Accept_Yet = 120007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Exp_Daily_Max", Value=120008)]
        Task_AcceptTask_Exp_Daily_Max = 120008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_AcceptTask_Exp_Not_In_List", Value=120009)]
        Task_AcceptTask_Exp_Not_In_List = 120009,
            
        /// <summary>
        /// CancelTask holds 120100–120102, SubmitTask 120200–120204, FreshTaskDaily 120300–120301
        /// and ExpCancel 120400–120402. An upper-case code follows alone at 120500.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Task_CancelTask_Not_Find_Task_Info", Value=120100)]
        Task_CancelTask_Not_Find_Task_Info = 120100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_CancelTask_Cant_Cancel", Value=120101)]
        Task_CancelTask_Cant_Cancel = 120101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_CancelTask_Daily_Dont_Cancel", Value=120102)]
        Task_CancelTask_Daily_Dont_Cancel = 120102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_SubmitTask_Not_Find_Task_Info", Value=120200)]
        Task_SubmitTask_Not_Find_Task_Info = 120200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_SubmitTask_Submit_Condition_Not_Enough", Value=120201)]
        Task_SubmitTask_Submit_Condition_Not_Enough = 120201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_SubmitTask_Daily_Number_Limit", Value=120202)]
        Task_SubmitTask_Daily_Number_Limit = 120202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_SubmitTask_State_Error", Value=120203)]
        Task_SubmitTask_State_Error = 120203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_SubmitTask_Daily_Time_Limit", Value=120204)]
        Task_SubmitTask_Daily_Time_Limit = 120204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_FreshTaskDaily_Diamond_Not_Enough", Value=120300)]
        Task_FreshTaskDaily_Diamond_Not_Enough = 120300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_FreshTaskDaily_Fresh_Time_Limit", Value=120301)]
        Task_FreshTaskDaily_Fresh_Time_Limit = 120301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_ExpCancel_Not_Find_Task_Info", Value=120400)]
        Task_ExpCancel_Not_Find_Task_Info = 120400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_ExpCancel_Type_Invalid", Value=120401)]
        Task_ExpCancel_Type_Invalid = 120401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task_ExpCancel_Not_Accept", Value=120402)]
        Task_ExpCancel_Not_Accept = 120402,
            
        /// <summary>
        /// Value 120500 is the last Task code. Its upper-case name does not change its place, since
        /// the 120500 hundred belongs to this block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TASK_SELECT_INFORMATION_ERROR", Value=120500)]
        TASK_SELECT_INFORMATION_ERROR = 120500,
            
        /// <summary>
        /// The Potion codes use two hundreds: ResetCooldown at 130000–130001 and UsePotion at
        /// 130100–130102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Potion_ResetCooldown_Max", Value=130000)]
        Potion_ResetCooldown_Max = 130000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Potion_ResetCooldown_Not_Enough_Diamond", Value=130001)]
        Potion_ResetCooldown_Not_Enough_Diamond = 130001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Potion_UsePotion_Max_Limit", Value=130100)]
        Potion_UsePotion_Max_Limit = 130100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Potion_UsePotion_Cooldowning", Value=130101)]
        Potion_UsePotion_Cooldowning = 130101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Potion_UsePotion_Invalid_Skill_Id", Value=130102)]
        Potion_UsePotion_Invalid_Skill_Id = 130102,
            
        /// <summary>
        /// Profile holds 140000, StaminaBuy 140100–140103, FindProfileReport 140200, GetVideoReward
        /// 140300–140301 and SeeVideo 140400–140401.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_ProfileInfo_Invalid_Role_Id", Value=140000)]
        Profile_ProfileInfo_Invalid_Role_Id = 140000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_StaminaBuy_Limit", Value=140100)]
        Profile_StaminaBuy_Limit = 140100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_StaminaBuy_Max", Value=140101)]
        Profile_StaminaBuy_Max = 140101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_StaminaBuy_Diamond_Not_Enough", Value=140102)]
        Profile_StaminaBuy_Diamond_Not_Enough = 140102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_StaminaBuy_Not_Find_PrivilegeData", Value=140103)]
        Profile_StaminaBuy_Not_Find_PrivilegeData = 140103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_FindProfileReport_Not_Find_Role", Value=140200)]
        Profile_FindProfileReport_Not_Find_Role = 140200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_GetVideoReward_No_Find_Reward", Value=140300)]
        Profile_GetVideoReward_No_Find_Reward = 140300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_GetVideoReward_No_Find_Id", Value=140301)]
        Profile_GetVideoReward_No_Find_Id = 140301,
            
        /// <summary>
        /// The SeeVideo pair separates a per-item count (140400) from a total count (140401). Both
        /// are distinct values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_SeeVideo_Number_Limit", Value=140400)]
        Profile_SeeVideo_Number_Limit = 140400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Profile_SeeVideo_Total_Number_Limit", Value=140401)]
        Profile_SeeVideo_Total_Number_Limit = 140401,
            
        /// <summary>
        /// The Words codes start at 150000. GrowSoul holds seven values, 150000 to 150006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Diamond_Not_Enough", Value=150000)]
        Words_GrowSoul_Diamond_Not_Enough = 150000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Times_Limit", Value=150001)]
        Words_GrowSoul_Times_Limit = 150001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Soul_Not_Enough", Value=150002)]
        Words_GrowSoul_Soul_Not_Enough = 150002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Lock_Property_Not_Exist", Value=150003)]
        Words_GrowSoul_Lock_Property_Not_Exist = 150003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Lock_Number_Limit", Value=150004)]
        Words_GrowSoul_Lock_Number_Limit = 150004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_Vip_Lv_Limit", Value=150005)]
        Words_GrowSoul_Vip_Lv_Limit = 150005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_GrowSoul_WordsId_Not_Find", Value=150006)]
        Words_GrowSoul_WordsId_Not_Find = 150006,
            
        /// <summary>
        /// ReceiveStars holds 150100–150102, and AddSoulProperty holds 150200–150202.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ReceiveStars_Stars_Number_Not_Exist", Value=150100)]
        Words_ReceiveStars_Stars_Number_Not_Exist = 150100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ReceiveStars_Already_Received", Value=150101)]
        Words_ReceiveStars_Already_Received = 150101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ReceiveStars_Stars_Number_Not_Enough", Value=150102)]
        Words_ReceiveStars_Stars_Number_Not_Enough = 150102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_AddSoulProperty_Word_Dont_Open", Value=150200)]
        Words_AddSoulProperty_Word_Dont_Open = 150200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_AddSoulProperty_Property_Number_Limit", Value=150201)]
        Words_AddSoulProperty_Property_Number_Limit = 150201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_AddSoulProperty_Diamond_Not_Enough", Value=150202)]
        Words_AddSoulProperty_Diamond_Not_Enough = 150202,
            
        /// <summary>
        /// Diligence holds eight values, 150300 to 150307, with no gaps. Its Vip_Lv_Limit code is
        /// at 150305, compared with 150005 in GrowSoul.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Not_Exist", Value=150300)]
        Words_Diligence_Not_Exist = 150300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Soul_Not_Enough", Value=150301)]
        Words_Diligence_Soul_Not_Enough = 150301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Diamond_Not_Enough", Value=150302)]
        Words_Diligence_Diamond_Not_Enough = 150302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Not_Find_Diligence_Exp", Value=150303)]
        Words_Diligence_Not_Find_Diligence_Exp = 150303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Level_Max", Value=150304)]
        Words_Diligence_Level_Max = 150304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Vip_Lv_Limit", Value=150305)]
        Words_Diligence_Vip_Lv_Limit = 150305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Role_Lv_Limit", Value=150306)]
        Words_Diligence_Role_Lv_Limit = 150306,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_Diligence_Need_Word_Not_Active", Value=150307)]
        Words_Diligence_Need_Word_Not_Active = 150307,
            
        /// <summary>
        /// ActiveWords holds seven values, 150400 to 150406, and is the last Words hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Before_Words_Not_Active", Value=150400)]
        Words_ActiveWords_Before_Words_Not_Active = 150400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Type_Data_Not_Find", Value=150401)]
        Words_ActiveWords_Type_Data_Not_Find = 150401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Type_Already_Open_All", Value=150402)]
        Words_ActiveWords_Type_Already_Open_All = 150402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Id_Data_Not_Find", Value=150403)]
        Words_ActiveWords_Id_Data_Not_Find = 150403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Need_Item_Not_Enough", Value=150404)]
        Words_ActiveWords_Need_Item_Not_Enough = 150404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Id_Already_Exist", Value=150405)]
        Words_ActiveWords_Id_Already_Exist = 150405,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Words_ActiveWords_Role_Lv_Limit", Value=150406)]
        Words_ActiveWords_Role_Lv_Limit = 150406,
            
        /// <summary>
        /// The Wanted codes use PurchaseChallenge at 160000–160001, Challenge at 160100–160103,
        /// Leave at 160200 and ResetCooldown at 160300–160302.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_PurchaseChallenge_Today_Not_Challenge", Value=160000)]
        Wanted_PurchaseChallenge_Today_Not_Challenge = 160000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_PurchaseChallenge_Not_Enough_Diamond", Value=160001)]
        Wanted_PurchaseChallenge_Not_Enough_Diamond = 160001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_Challenge_Invalid_RoleId", Value=160100)]
        Wanted_Challenge_Invalid_RoleId = 160100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_Challenge_Not_Enough_Challenge_Times", Value=160101)]
        Wanted_Challenge_Not_Enough_Challenge_Times = 160101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_Challenge_Not_Open", Value=160102)]
        Wanted_Challenge_Not_Open = 160102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_Challenge_Cooldown", Value=160103)]
        Wanted_Challenge_Cooldown = 160103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_Leave_Invalid_GameMap", Value=160200)]
        Wanted_Leave_Invalid_GameMap = 160200,
            
        /// <summary>
        /// ResetCooldown holds three values, 160300 to 160302, and shares its Not_Enough_Diamond
        /// suffix with 160001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_ResetCooldown_No_Cd", Value=160300)]
        Wanted_ResetCooldown_No_Cd = 160300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_ResetCooldown_NoChallage_Number", Value=160301)]
        Wanted_ResetCooldown_NoChallage_Number = 160301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wanted_ResetCooldown_Not_Enough_Diamond", Value=160302)]
        Wanted_ResetCooldown_Not_Enough_Diamond = 160302,
            
        /// <summary>
        /// The Card codes start with a single ExtractCard value at 170000. Banquets then holds six
        /// values, 170100 to 170105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Card_ExtractCard_Pickup_ERROR", Value=170000)]
        Card_ExtractCard_Pickup_ERROR = 170000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Package_Card_Limit", Value=170100)]
        Card_Banquets_Package_Card_Limit = 170100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Banquets_Data_Not_Find", Value=170101)]
        Card_Banquets_Banquets_Data_Not_Find = 170101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Diamond_Only_Use_In_Royal", Value=170102)]
        Card_Banquets_Diamond_Only_Use_In_Royal = 170102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Diamond_Not_Enough", Value=170103)]
        Card_Banquets_Diamond_Not_Enough = 170103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Current_Number_Limit", Value=170104)]
        Card_Banquets_Current_Number_Limit = 170104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_Banquets_Gold_Not_Enough", Value=170105)]
        Card_Banquets_Gold_Not_Enough = 170105,
            
        /// <summary>
        /// LevelUp holds 170200–170204, PowerUp holds seven values at 170300–170306, and UseCard
        /// holds 170400–170404.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Card_LevelUp_Need_Material_Not_Enough", Value=170200)]
        Card_LevelUp_Need_Material_Not_Enough = 170200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_LevelUp_CardInfo_Not_Find", Value=170201)]
        Card_LevelUp_CardInfo_Not_Find = 170201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_LevelUp_Card_Data_Not_Find", Value=170202)]
        Card_LevelUp_Card_Data_Not_Find = 170202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_LevelUp_Level_Limit", Value=170203)]
        Card_LevelUp_Level_Limit = 170203,
            
        /// <summary>
        /// LevelUp's No_Exp_To_Add (170204) and PowerUp's No_Exp_To_Add (170305) share a suffix but
        /// not a value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Card_LevelUp_No_Exp_To_Add", Value=170204)]
        Card_LevelUp_No_Exp_To_Add = 170204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Material_Is_Not_Need", Value=170300)]
        Card_PowerUp_Material_Is_Not_Need = 170300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Material_Not_Enough", Value=170301)]
        Card_PowerUp_Material_Not_Enough = 170301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Card_Info_Not_Find", Value=170302)]
        Card_PowerUp_Card_Info_Not_Find = 170302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Quality_Data_Not_Find", Value=170303)]
        Card_PowerUp_Quality_Data_Not_Find = 170303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Quality_Limit", Value=170304)]
        Card_PowerUp_Quality_Limit = 170304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_No_Exp_To_Add", Value=170305)]
        Card_PowerUp_No_Exp_To_Add = 170305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_PowerUp_Quality_Zero_Cant_Up", Value=170306)]
        Card_PowerUp_Quality_Zero_Cant_Up = 170306,
            
        /// <summary>
        /// UseCard holds five values, 170400 to 170404. PartnerType_Is_Same at 170404 is the last
        /// Card code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Card_UseCard_Already_Use_Limit", Value=170400)]
        Card_UseCard_Already_Use_Limit = 170400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_UseCard_Card_Info_Not_Find", Value=170401)]
        Card_UseCard_Card_Info_Not_Find = 170401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_UseCard_From_Card_Already_Use", Value=170402)]
        Card_UseCard_From_Card_Already_Use = 170402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_UseCard_To_Card_Not_Use", Value=170403)]
        Card_UseCard_To_Card_Not_Use = 170403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Card_UseCard_PartnerType_Is_Same", Value=170404)]
        Card_UseCard_PartnerType_Is_Same = 170404,
            
        /// <summary>
        /// The Gift block starts at 180000 with TargetCollect at 180000–180002, Receive at
        /// 180100–180102 and ReceiveVipGift at 180200–180201.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_TargetCollect_Invalid_Id", Value=180000)]
        Gift_TargetCollect_Invalid_Id = 180000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_TargetCollect_Not_Reach", Value=180001)]
        Gift_TargetCollect_Not_Reach = 180001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_TargetCollect_Has_Collect", Value=180002)]
        Gift_TargetCollect_Has_Collect = 180002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Receive_Days_Not_Enough", Value=180100)]
        Gift_Receive_Days_Not_Enough = 180100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Receive_Not_Find_Item", Value=180101)]
        Gift_Receive_Not_Find_Item = 180101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Receive_Vip_Limit", Value=180102)]
        Gift_Receive_Vip_Limit = 180102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveVipGift_Already_Get", Value=180200)]
        Gift_ReceiveVipGift_Already_Get = 180200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveVipGift_Level_Not_Enough", Value=180201)]
        Gift_ReceiveVipGift_Level_Not_Enough = 180201,
            
        /// <summary>
        /// CdKey holds eight values with no gaps, 180300 to 180307. Example: 180303 is block
        /// 180000, plus hundred 300 for CdKey, plus failure 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Not_Exists", Value=180300)]
        Gift_CdKey_Not_Exists = 180300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Has_Used", Value=180301)]
        Gift_CdKey_Has_Used = 180301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Has_Expired", Value=180302)]
        Gift_CdKey_Has_Expired = 180302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Invalid_Length", Value=180303)]
        Gift_CdKey_Invalid_Length = 180303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Platform_Limit", Value=180304)]
        Gift_CdKey_Platform_Limit = 180304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_OsType_Limit", Value=180305)]
        Gift_CdKey_OsType_Limit = 180305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Code_Limit", Value=180306)]
        Gift_CdKey_Code_Limit = 180306,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CdKey_Role_Limit", Value=180307)]
        Gift_CdKey_Role_Limit = 180307,
            
        /// <summary>
        /// DailyStamina holds 180400–180401, Sign 180500–180502, CatPurchase 180600–180602 and
        /// ReceiveLucky 180700–180705.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_DailyStamina_Not_In_Time", Value=180400)]
        Gift_DailyStamina_Not_In_Time = 180400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_DailyStamina_Has_Received", Value=180401)]
        Gift_DailyStamina_Has_Received = 180401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Sign_Current_Already_Sign", Value=180500)]
        Gift_Sign_Current_Already_Sign = 180500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Sign_Fail_To_Get_Gift", Value=180501)]
        Gift_Sign_Fail_To_Get_Gift = 180501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_Sign_Cant_Find_Current_Data", Value=180502)]
        Gift_Sign_Cant_Find_Current_Data = 180502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CatPurchase_Unknow_Type", Value=180600)]
        Gift_CatPurchase_Unknow_Type = 180600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CatPurchase_Daily_Max", Value=180601)]
        Gift_CatPurchase_Daily_Max = 180601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_CatPurchase_Not_Enough_Diamond", Value=180602)]
        Gift_CatPurchase_Not_Enough_Diamond = 180602,
            
        /// <summary>
        /// ReceiveLucky has six values. Required_Not_Enough, at 180705, also appears as the ...04
        /// code of ReceiveNormalLucky (181804).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Not_Find_Drop_Data", Value=180700)]
        Gift_ReceiveLucky_Not_Find_Drop_Data = 180700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Diamond_Not_Enough", Value=180701)]
        Gift_ReceiveLucky_Diamond_Not_Enough = 180701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Spar_Not_Enough", Value=180702)]
        Gift_ReceiveLucky_Spar_Not_Enough = 180702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Resource_Not_Enough", Value=180703)]
        Gift_ReceiveLucky_Resource_Not_Enough = 180703,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Resource_Type_Not_Find", Value=180704)]
        Gift_ReceiveLucky_Resource_Type_Not_Find = 180704,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveLucky_Required_Not_Enough", Value=180705)]
        Gift_ReceiveLucky_Required_Not_Enough = 180705,
            
        /// <summary>
        /// ActivityBannerClick holds 180800–180802. Its three Fund suffixes precede the
        /// ActivityButtonClick Fund codes in the next hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityBannerClick_Fund_Has_Purchase", Value=180800)]
        Gift_ActivityBannerClick_Fund_Has_Purchase = 180800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityBannerClick_Fund_Vip_Not_Reach", Value=180801)]
        Gift_ActivityBannerClick_Fund_Vip_Not_Reach = 180801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityBannerClick_Fund_Not_Enough_Diamond", Value=180802)]
        Gift_ActivityBannerClick_Fund_Not_Enough_Diamond = 180802,
            
        /// <summary>
        /// ActivityButtonClick spans several hundreds: 180900–180907, 181000–181002, 181100–181102,
        /// 181200–181202, 181300–181308, 181500–181502 and 181600–181602. Gift_SubReward takes
        /// 181400 in between.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Fund_Not_Purchase", Value=180900)]
        Gift_ActivityButtonClick_Fund_Not_Purchase = 180900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Fund_Has_Received", Value=180901)]
        Gift_ActivityButtonClick_Fund_Has_Received = 180901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Fund_Invalid_Id", Value=180902)]
        Gift_ActivityButtonClick_Fund_Invalid_Id = 180902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Fund_Level_Not_Reach", Value=180903)]
        Gift_ActivityButtonClick_Fund_Level_Not_Reach = 180903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Preferential_Has_Received", Value=180904)]
        Gift_ActivityButtonClick_Preferential_Has_Received = 180904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Preferential_Invalid_Id", Value=180905)]
        Gift_ActivityButtonClick_Preferential_Invalid_Id = 180905,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Preferential_Level_Not_Reach", Value=180906)]
        Gift_ActivityButtonClick_Preferential_Level_Not_Reach = 180906,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Preferential_Not_Enough_Diamond", Value=180907)]
        Gift_ActivityButtonClick_Preferential_Not_Enough_Diamond = 180907,
            
        /// <summary>
        /// The ChargeSingle codes (181000–181002) and the ChargeTotal codes (181100–181102) use the
        /// same three suffixes in the same order, so their last digits line up.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeSingle_Charge_Money_Not_Enough", Value=181000)]
        Gift_ActivityButtonClick_ChargeSingle_Charge_Money_Not_Enough = 181000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeSingle_Already_Received", Value=181001)]
        Gift_ActivityButtonClick_ChargeSingle_Already_Received = 181001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeSingle_Reward_Not_Find", Value=181002)]
        Gift_ActivityButtonClick_ChargeSingle_Reward_Not_Find = 181002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeTotal_Charge_Money_Not_Enough", Value=181100)]
        Gift_ActivityButtonClick_ChargeTotal_Charge_Money_Not_Enough = 181100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeTotal_Already_Received", Value=181101)]
        Gift_ActivityButtonClick_ChargeTotal_Already_Received = 181101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeTotal_Reward_Not_Find", Value=181102)]
        Gift_ActivityButtonClick_ChargeTotal_Reward_Not_Find = 181102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Login_Already_Received", Value=181200)]
        Gift_ActivityButtonClick_Login_Already_Received = 181200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Login_Reward_Not_Find", Value=181201)]
        Gift_ActivityButtonClick_Login_Reward_Not_Find = 181201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Login_Number_Not_Enough", Value=181202)]
        Gift_ActivityButtonClick_Login_Number_Not_Enough = 181202,
            
        /// <summary>
        /// The 181300 hundred holds nine members under three sub-prefixes: Vip at 0–2, Comsume at
        /// 3–5 and Ranking at 6–8. This shows that one hundred can host more than one operation.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Vip_Reward_Not_Find", Value=181300)]
        Gift_ActivityButtonClick_Vip_Reward_Not_Find = 181300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Vip_Level_Not_Enough", Value=181301)]
        Gift_ActivityButtonClick_Vip_Level_Not_Enough = 181301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Vip_Already_Received", Value=181302)]
        Gift_ActivityButtonClick_Vip_Already_Received = 181302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Comsume_Money_Not_Enough", Value=181303)]
        Gift_ActivityButtonClick_Comsume_Money_Not_Enough = 181303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Comsume_Already_Received", Value=181304)]
        Gift_ActivityButtonClick_Comsume_Already_Received = 181304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Comsume_Reward_Not_Find", Value=181305)]
        Gift_ActivityButtonClick_Comsume_Reward_Not_Find = 181305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Ranking_Reward_Not_Find", Value=181306)]
        Gift_ActivityButtonClick_Ranking_Reward_Not_Find = 181306,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Ranking_Already_Received", Value=181307)]
        Gift_ActivityButtonClick_Ranking_Already_Received = 181307,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Ranking_Not_Reach", Value=181308)]
        Gift_ActivityButtonClick_Ranking_Not_Reach = 181308,
            
        /// <summary>
        /// Value 181400 is the only Gift_SubReward code. It sits between two ActivityButtonClick
        /// hundreds, so a range check on ActivityButtonClick codes must skip it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_SubReward_Already_Recived", Value=181400)]
        Gift_SubReward_Already_Recived = 181400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeDays_Charge_Not_Find", Value=181500)]
        Gift_ActivityButtonClick_ChargeDays_Charge_Not_Find = 181500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeDays_Already_Received", Value=181501)]
        Gift_ActivityButtonClick_ChargeDays_Already_Received = 181501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_ChargeDays_Reward_Data_Not_Find", Value=181502)]
        Gift_ActivityButtonClick_ChargeDays_Reward_Data_Not_Find = 181502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Online_Reward_Not_Exist", Value=181600)]
        Gift_ActivityButtonClick_Online_Reward_Not_Exist = 181600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Online_Reward_Already_Get", Value=181601)]
        Gift_ActivityButtonClick_Online_Reward_Already_Get = 181601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ActivityButtonClick_Online_Time_Not_Enough", Value=181602)]
        Gift_ActivityButtonClick_Online_Time_Not_Enough = 181602,
            
        /// <summary>
        /// GoldDraw holds 181700, and ReceiveNormalLucky holds nine values from 181800 to 181808.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_GoldDraw_Not_Enough_Diamond", Value=181700)]
        Gift_GoldDraw_Not_Enough_Diamond = 181700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Not_Find_Data", Value=181800)]
        Gift_ReceiveNormalLucky_Not_Find_Data = 181800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Level_Not_In_Range", Value=181801)]
        Gift_ReceiveNormalLucky_Level_Not_In_Range = 181801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Type_Not_Find", Value=181802)]
        Gift_ReceiveNormalLucky_Type_Not_Find = 181802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Resource_Not_Enough", Value=181803)]
        Gift_ReceiveNormalLucky_Resource_Not_Enough = 181803,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Required_Not_Enough", Value=181804)]
        Gift_ReceiveNormalLucky_Required_Not_Enough = 181804,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Not_Find_First_Data", Value=181805)]
        Gift_ReceiveNormalLucky_Not_Find_First_Data = 181805,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Not_Select_Tickt", Value=181806)]
        Gift_ReceiveNormalLucky_Not_Select_Tickt = 181806,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Use_Ticket_Type_Error", Value=181807)]
        Gift_ReceiveNormalLucky_Use_Ticket_Type_Error = 181807,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ReceiveNormalLucky_Use_Ticket_Ten", Value=181808)]
        Gift_ReceiveNormalLucky_Use_Ticket_Ten = 181808,
            
        /// <summary>
        /// ExchangeActivity holds 181900–181904, and PrivilegeCard holds 182000–182001, the last
        /// Gift codes. The values 182002–189999 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ExchangeActivity_Not_Find_Data", Value=181900)]
        Gift_ExchangeActivity_Not_Find_Data = 181900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ExchangeActivity_Cost_Item_Not_Enough", Value=181901)]
        Gift_ExchangeActivity_Cost_Item_Not_Enough = 181901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ExchangeActivity_Activity_Not_Open", Value=181902)]
        Gift_ExchangeActivity_Activity_Not_Open = 181902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ExchangeActivity_Max_Num_Limit", Value=181903)]
        Gift_ExchangeActivity_Max_Num_Limit = 181903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_ExchangeActivity_Max_Num_Limit_Total", Value=181904)]
        Gift_ExchangeActivity_Max_Num_Limit_Total = 181904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_PrivilegeCard_Receive_Out_Time", Value=182000)]
        Gift_PrivilegeCard_Receive_Out_Time = 182000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Gift_PrivilegeCard_Receive_Today_Received", Value=182001)]
        Gift_PrivilegeCard_Receive_Today_Received = 182001,
            
        /// <summary>
        /// The Mail codes use three hundreds: ReadMail at 190000, ReceiveAttachment at
        /// 190100–190101 and DelMail at 190200–190201.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Mail_ReadMail_Not_Find", Value=190000)]
        Mail_ReadMail_Not_Find = 190000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Mail_ReceiveAttachment_Not_Find_Mail", Value=190100)]
        Mail_ReceiveAttachment_Not_Find_Mail = 190100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Mail_ReceiveAttachment_No_Attachment", Value=190101)]
        Mail_ReceiveAttachment_No_Attachment = 190101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Mail_DelMail_Not_Find", Value=190200)]
        Mail_DelMail_Not_Find = 190200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Mail_DelMail_Has_Attachment", Value=190201)]
        Mail_DelMail_Has_Attachment = 190201,
            
        /// <summary>
        /// The Shop codes start at 200000 with seven values from 200000 to 200006. Two of them are
        /// upper-case names, and both stay in the same hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_Buy_Type_Money_Not_Enough", Value=200000)]
        Shop_Buy_Type_Money_Not_Enough = 200000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_Buy_Not_Find_Money_Type", Value=200001)]
        Shop_Buy_Not_Find_Money_Type = 200001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_Buy_Not_Find_Item", Value=200002)]
        Shop_Buy_Not_Find_Item = 200002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_Buy_Buy_Item_Limit", Value=200003)]
        Shop_Buy_Buy_Item_Limit = 200003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_Buy_Vip_Limit", Value=200004)]
        Shop_Buy_Vip_Limit = 200004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SHOP_COIN_NOT_ENOUGH", Value=200005)]
        SHOP_COIN_NOT_ENOUGH = 200005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SHOP_OBJECT_COUNT_NOT_ENOUGH", Value=200006)]
        SHOP_OBJECT_COUNT_NOT_ENOUGH = 200006,
            
        /// <summary>
        /// The 200100 pair holds the last two Shop values, 200100 and 200101.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_KakaoStoreBuy_Not_Find", Value=200100)]
        Shop_KakaoStoreBuy_Not_Find = 200100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Shop_KakaoStoreBuy_Not_Enough_Diamond", Value=200101)]
        Shop_KakaoStoreBuy_Not_Enough_Diamond = 200101,
            
        /// <summary>
        /// Support holds 210000–210005. Share holds the single value 220000, and Novice holds the
        /// single value 230000, each a block of its own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_Error", Value=210000)]
        Support_System_Error = 210000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_Mail_Role_Not_Exist", Value=210001)]
        Support_System_Mail_Role_Not_Exist = 210001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_Mail_Attachment_Item_Not_Exist", Value=210002)]
        Support_System_Mail_Attachment_Item_Not_Exist = 210002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_SendMsg_MsgType_Not_Find", Value=210003)]
        Support_System_SendMsg_MsgType_Not_Find = 210003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_Get_RoleInfo_Not_Exist", Value=210004)]
        Support_System_Get_RoleInfo_Not_Exist = 210004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Support_System_Get_RoleInfo_Account_Not_Exist", Value=210005)]
        Support_System_Get_RoleInfo_Account_Not_Exist = 210005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Share_GmOption_Not_Find_Option", Value=220000)]
        Share_GmOption_Not_Find_Option = 220000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Novice_CompleteNovice_Has_Exist", Value=230000)]
        Novice_CompleteNovice_Has_Exist = 230000,
            
        /// <summary>
        /// The Stone codes use Synthesis at 240000–240001, SetStone at 240100–240106, RemoveStone
        /// at 240200 and SynthesisStone at 240300–240302.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_Synthesis_Not_Find_Data", Value=240000)]
        Stone_Synthesis_Not_Find_Data = 240000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_Synthesis_Material_Not_Enough", Value=240001)]
        Stone_Synthesis_Material_Not_Enough = 240001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Position_Index_Dont_Exist", Value=240100)]
        Stone_SetStone_Position_Index_Dont_Exist = 240100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Data_Not_Find", Value=240101)]
        Stone_SetStone_Data_Not_Find = 240101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Level_Not_Enough", Value=240102)]
        Stone_SetStone_Level_Not_Enough = 240102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Stone_Type_Error", Value=240103)]
        Stone_SetStone_Stone_Type_Error = 240103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Stone_Number_Not_Enough", Value=240104)]
        Stone_SetStone_Stone_Number_Not_Enough = 240104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Not_Find_Equip", Value=240105)]
        Stone_SetStone_Not_Find_Equip = 240105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SetStone_Item_Not_Enough", Value=240106)]
        Stone_SetStone_Item_Not_Enough = 240106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_RemoveStone_Not_Find_Stone", Value=240200)]
        Stone_RemoveStone_Not_Find_Stone = 240200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SynthesisStone_Data_Not_Find", Value=240300)]
        Stone_SynthesisStone_Data_Not_Find = 240300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SynthesisStone_Material_Not_Enough", Value=240301)]
        Stone_SynthesisStone_Material_Not_Enough = 240301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Stone_SynthesisStone_Level_Not_Enough", Value=240302)]
        Stone_SynthesisStone_Level_Not_Enough = 240302,
            
        /// <summary>
        /// Payment does not give each operation its own hundred. Its codes run from 250000 to
        /// 250016 in one sequence, CreateOrder appears at both 250000 and 250005, and 250002–250003
        /// are unassigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CreateOrder_Not_Find_Data", Value=250000)]
        Payment_CreateOrder_Not_Find_Data = 250000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_AddDiamond_Not_Find_Data", Value=250001)]
        Payment_AddDiamond_Not_Find_Data = 250001,
            
        /// <summary>
        /// After 250001 the next value is 250004. Enum.IsDefined returns false for 250002 and
        /// 250003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_FirstRechargeReward_Not_Find_Data", Value=250004)]
        Payment_FirstRechargeReward_Not_Find_Data = 250004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CreateOrder_SdkProcessException", Value=250005)]
        Payment_CreateOrder_SdkProcessException = 250005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_ApplePay_Not_Find_Data", Value=250006)]
        Payment_ApplePay_Not_Find_Data = 250006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CallBack_PaymentType_Common_Limit", Value=250007)]
        Payment_CallBack_PaymentType_Common_Limit = 250007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CallBack_PaymentType_PrivilegeCard_Limit", Value=250008)]
        Payment_CallBack_PaymentType_PrivilegeCard_Limit = 250008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CallBack_PrivilegeCard_PrivilegeJson_Not_Find", Value=250009)]
        Payment_CallBack_PrivilegeCard_PrivilegeJson_Not_Find = 250009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CallBack_PrivilegeCard_PrivilegeData_Not_Find", Value=250010)]
        Payment_CallBack_PrivilegeCard_PrivilegeData_Not_Find = 250010,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_CallBack_PrivilegeCard_Add_Title_Error", Value=250011)]
        Payment_CallBack_PrivilegeCard_Add_Title_Error = 250011,
            
        /// <summary>
        /// Values 250012 through 250016 are the last five Payment codes. They continue the single
        /// 2500xx sequence instead of opening a new hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_Tencent_Login_Again", Value=250012)]
        Payment_Tencent_Login_Again = 250012,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_Tencent_Query_Diamond_Error", Value=250013)]
        Payment_Tencent_Query_Diamond_Error = 250013,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_Tencent_Sub_Diamond_Error", Value=250014)]
        Payment_Tencent_Sub_Diamond_Error = 250014,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_Tencent_Sub_Diamond_UnEnough", Value=250015)]
        Payment_Tencent_Sub_Diamond_UnEnough = 250015,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Payment_Tencent_Present_Diamond_Error", Value=250016)]
        Payment_Tencent_Present_Diamond_Error = 250016,
            
        /// <summary>
        /// The Trump codes are a single code at 260000 and ImmitSoul at 260100–260103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Trump_ReceiveDailyReward_Today_Rewarded", Value=260000)]
        Trump_ReceiveDailyReward_Today_Rewarded = 260000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Trump_ImmitSoul_Reach_Max", Value=260100)]
        Trump_ImmitSoul_Reach_Max = 260100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Trump_ImmitSoul_Vip_Daily_Limit", Value=260101)]
        Trump_ImmitSoul_Vip_Daily_Limit = 260101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Trump_ImmitSoul_Not_Enough_Diamond", Value=260102)]
        Trump_ImmitSoul_Not_Enough_Diamond = 260102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Trump_ImmitSoul_Not_Enough_Denounce", Value=260103)]
        Trump_ImmitSoul_Not_Enough_Denounce = 260103,
            
        /// <summary>
        /// The Battle block starts at 270000. WorldBoss holds 270000–270001, CourageUp
        /// 270100–270103, MapEnter 270200–270203, and Revive plus the resource-purchase codes
        /// 270300–270306.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Not_In_Room", Value=270000)]
        Battle_WorldBoss_Not_In_Room = 270000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Data_Error", Value=270001)]
        Battle_WorldBoss_Data_Error = 270001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossCourageUp_Max", Value=270100)]
        Battle_WorldBossCourageUp_Max = 270100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossCourageUp_Diamond_Not_Enough", Value=270101)]
        Battle_WorldBossCourageUp_Diamond_Not_Enough = 270101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossCourageUp_CD_Limit", Value=270102)]
        Battle_WorldBossCourageUp_CD_Limit = 270102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossCourageUp_Resource_Not_Enough", Value=270103)]
        Battle_WorldBossCourageUp_Resource_Not_Enough = 270103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossMapEnter_Not_Open", Value=270200)]
        Battle_WorldBossMapEnter_Not_Open = 270200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossMapEnter_Has_Finish", Value=270201)]
        Battle_WorldBossMapEnter_Has_Finish = 270201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossMapEnter_Time_Limit", Value=270202)]
        Battle_WorldBossMapEnter_Time_Limit = 270202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossMapEnter_Stamina_Not_Enough", Value=270203)]
        Battle_WorldBossMapEnter_Stamina_Not_Enough = 270203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossRevive_Alive", Value=270300)]
        Battle_WorldBossRevive_Alive = 270300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossRevive_Not_Fighting", Value=270301)]
        Battle_WorldBossRevive_Not_Fighting = 270301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossRevive_Diamond_Not_Enough", Value=270302)]
        Battle_WorldBossRevive_Diamond_Not_Enough = 270302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBossRevive_Resource_Not_Enough", Value=270303)]
        Battle_WorldBossRevive_Resource_Not_Enough = 270303,
            
        /// <summary>
        /// Values 270304 to 270306 carry a different sub-prefix from the Revive codes, but they
        /// continue the 270300 hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Resource_Buy_Diamond_Not_Enough", Value=270304)]
        Battle_WorldBoss_Resource_Buy_Diamond_Not_Enough = 270304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Resource_Buy_Max", Value=270305)]
        Battle_WorldBoss_Resource_Buy_Max = 270305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Resource_Buy_Limit", Value=270306)]
        Battle_WorldBoss_Resource_Buy_Limit = 270306,
            
        /// <summary>
        /// The room-management codes are 270400–270404 for creating and inviting, 270500–270503 for
        /// joining, 270600–270601 for exiting, 270700–270702 for kicking, and 270800–270804 for
        /// matching and moving the room master.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Create_Room_Yet", Value=270400)]
        Battle_WorldBoss_Create_Room_Yet = 270400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Invite_Role_Room_Not_Found", Value=270401)]
        Battle_WorldBoss_Invite_Role_Room_Not_Found = 270401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Invite_Role_Is_Not_Master", Value=270402)]
        Battle_WorldBoss_Invite_Role_Is_Not_Master = 270402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Invite_Role_Target_Join_Room_Yet", Value=270403)]
        Battle_WorldBoss_Invite_Role_Target_Join_Room_Yet = 270403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Invite_Role_Size_Max", Value=270404)]
        Battle_WorldBoss_Invite_Role_Size_Max = 270404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Join_Room_Room_Yet", Value=270500)]
        Battle_WorldBoss_Join_Room_Room_Yet = 270500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Join_Room_Not_Found", Value=270501)]
        Battle_WorldBoss_Join_Room_Not_Found = 270501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Join_Room_Size_Max", Value=270502)]
        Battle_WorldBoss_Join_Room_Size_Max = 270502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Join_Room_Wait", Value=270503)]
        Battle_WorldBoss_Join_Room_Wait = 270503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Exit_Room_Room_Not_Found", Value=270600)]
        Battle_WorldBoss_Exit_Room_Room_Not_Found = 270600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Exit_Room_Master_Not_Found", Value=270601)]
        Battle_WorldBoss_Exit_Room_Master_Not_Found = 270601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Kick_Role_Room_Not_Found", Value=270700)]
        Battle_WorldBoss_Kick_Role_Room_Not_Found = 270700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Kick_Role_Not_Is_Master", Value=270701)]
        Battle_WorldBoss_Kick_Role_Not_Is_Master = 270701,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Kick_Role_Not_In_The_Room", Value=270702)]
        Battle_WorldBoss_Kick_Role_Not_In_The_Room = 270702,
            
        /// <summary>
        /// Value 270800 shares its hundred with the four Move_Room_Master codes at 270801–270804,
        /// so one hundred here covers two operations.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Match_Room_Room_Id_Zero", Value=270800)]
        Battle_WorldBoss_Match_Room_Room_Id_Zero = 270800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Move_Room_Master_Room_Not_Found", Value=270801)]
        Battle_WorldBoss_Move_Room_Master_Room_Not_Found = 270801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Move_Room_Master_Is_Not_Master", Value=270802)]
        Battle_WorldBoss_Move_Room_Master_Is_Not_Master = 270802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Move_Room_Master_Target_Not_In_Same_Room", Value=270803)]
        Battle_WorldBoss_Move_Room_Master_Target_Not_In_Same_Room = 270803,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Move_Room_Master_Target_Is_Master_Yet", Value=270804)]
        Battle_WorldBoss_Move_Room_Master_Target_Is_Master_Yet = 270804,
            
        /// <summary>
        /// The 270900 hundred holds nineteen members: six Battle_Room_Prepare codes at
        /// 270900–270905, then thirteen Battle_Activity codes at 270906–270918. The next free value
        /// is 270919.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_Room_Not_Found", Value=270900)]
        Battle_WorldBoss_Battle_Room_Prepare_Room_Not_Found = 270900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_Is_Master_Yet", Value=270901)]
        Battle_WorldBoss_Battle_Room_Prepare_Is_Master_Yet = 270901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_Not_In_The_Room", Value=270902)]
        Battle_WorldBoss_Battle_Room_Prepare_Not_In_The_Room = 270902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_At_Preparing_Yet", Value=270903)]
        Battle_WorldBoss_Battle_Room_Prepare_At_Preparing_Yet = 270903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_Resource_Not_Enough", Value=270904)]
        Battle_WorldBoss_Battle_Room_Prepare_Resource_Not_Enough = 270904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_WorldBoss_Battle_Room_Prepare_Some_One_Not_Prepare", Value=270905)]
        Battle_WorldBoss_Battle_Room_Prepare_Some_One_Not_Prepare = 270905,
            
        /// <summary>
        /// Battle_Activity continues from 270906 inside the Prepare hundred instead of opening
        /// 271000. A range check on 270900–270999 therefore mixes both prefixes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Required_Level_High", Value=270906)]
        Battle_Activity_Required_Level_High = 270906,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Not_Open", Value=270907)]
        Battle_Activity_Not_Open = 270907,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_In_Room_Yet", Value=270908)]
        Battle_Activity_In_Room_Yet = 270908,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Resource_Not_Enough", Value=270909)]
        Battle_Activity_Resource_Not_Enough = 270909,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Room_Not_Found", Value=270910)]
        Battle_Activity_Room_Not_Found = 270910,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Not_In_Room", Value=270911)]
        Battle_Activity_Not_In_Room = 270911,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Some_One_Not_Prepare", Value=270912)]
        Battle_Activity_Some_One_Not_Prepare = 270912,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Is_Not_Master", Value=270913)]
        Battle_Activity_Is_Not_Master = 270913,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Role_Is_Max", Value=270914)]
        Battle_Activity_Role_Is_Max = 270914,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Target_In_Room_Yet", Value=270915)]
        Battle_Activity_Target_In_Room_Yet = 270915,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Resource_Max", Value=270916)]
        Battle_Activity_Resource_Max = 270916,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Resource_Buy_Diamond_Not_Enough", Value=270917)]
        Battle_Activity_Resource_Buy_Diamond_Not_Enough = 270917,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Battle_Activity_Resource_Cant_Buy", Value=270918)]
        Battle_Activity_Resource_Cant_Buy = 270918,
            
        /// <summary>
        /// The Cross codes use BuyShop at 280000–280003, CrossAttack at 280100–280104,
        /// FindCrossGate at 280200, ReceiveGate at 280300–280301, ResetGate at 280400–280403,
        /// ResetShop at 280500–280501 and Leave at 280600.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_BuyShop_Not_Find_Shop_Data", Value=280000)]
        Cross_BuyShop_Not_Find_Shop_Data = 280000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_BuyShop_Not_Find_Cross_Shop_Data", Value=280001)]
        Cross_BuyShop_Not_Find_Cross_Shop_Data = 280001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_BuyShop_Experience_Not_Enough", Value=280002)]
        Cross_BuyShop_Experience_Not_Enough = 280002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_BuyShop_Already_Buy", Value=280003)]
        Cross_BuyShop_Already_Buy = 280003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_CrossAttack_Not_Find_Cross_Data", Value=280100)]
        Cross_CrossAttack_Not_Find_Cross_Data = 280100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_CrossAttack_Not_Find_Target", Value=280101)]
        Cross_CrossAttack_Not_Find_Target = 280101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_CrossAttack_Already_Last_Gate", Value=280102)]
        Cross_CrossAttack_Already_Last_Gate = 280102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_CrossAttack_Already_Dead", Value=280103)]
        Cross_CrossAttack_Already_Dead = 280103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_CrossAttack_Not_Find_Map_Data", Value=280104)]
        Cross_CrossAttack_Not_Find_Map_Data = 280104,
            
        /// <summary>
        /// Value 280200 is the only FindCrossGate code. ReceiveGate and ResetGate, at 280300 and
        /// 280400, each begin with a Not_Find_Cross_Data code at their 00 slot.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_FindCrossGate_Not_Find_Target_Data", Value=280200)]
        Cross_FindCrossGate_Not_Find_Target_Data = 280200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ReceiveGate_Not_Find_Cross_Data", Value=280300)]
        Cross_ReceiveGate_Not_Find_Cross_Data = 280300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ReceiveGate_Before_Gate_Not_Pass", Value=280301)]
        Cross_ReceiveGate_Before_Gate_Not_Pass = 280301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetGate_Not_Find_Cross_Data", Value=280400)]
        Cross_ResetGate_Not_Find_Cross_Data = 280400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetGate_Cant_Buy_More_Number", Value=280401)]
        Cross_ResetGate_Cant_Buy_More_Number = 280401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetGate_Experience_Not_Enough", Value=280402)]
        Cross_ResetGate_Experience_Not_Enough = 280402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetGate_Not_Find_Target", Value=280403)]
        Cross_ResetGate_Not_Find_Target = 280403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetShop_Not_Find_Cross_Data", Value=280500)]
        Cross_ResetShop_Not_Find_Cross_Data = 280500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_ResetShop_Experience_Not_Enough", Value=280501)]
        Cross_ResetShop_Experience_Not_Enough = 280501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Cross_Leave_Not_Find_Role", Value=280600)]
        Cross_Leave_Not_Find_Role = 280600,
            
        /// <summary>
        /// The Group codes start at 290000. AcceptApply holds 290000–290006, ApplyGroup
        /// 290100–290103, and CreateGroup eleven values from 290200 to 290210.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Target_Is_Self", Value=290000)]
        Group_AcceptApply_Target_Is_Self = 290000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Self_Not_In_Group", Value=290001)]
        Group_AcceptApply_Self_Not_In_Group = 290001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Target_Already_Hash_Group", Value=290002)]
        Group_AcceptApply_Target_Already_Hash_Group = 290002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Has_Not_Right", Value=290003)]
        Group_AcceptApply_Has_Not_Right = 290003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Target_Dont_Apply_Group", Value=290004)]
        Group_AcceptApply_Target_Dont_Apply_Group = 290004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Group_Dont_Exist", Value=290005)]
        Group_AcceptApply_Group_Dont_Exist = 290005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_AcceptApply_Member_Limit", Value=290006)]
        Group_AcceptApply_Member_Limit = 290006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ApplyGroup_Already_Has_Group", Value=290100)]
        Group_ApplyGroup_Already_Has_Group = 290100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ApplyGroup_Already_Apply", Value=290101)]
        Group_ApplyGroup_Already_Apply = 290101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ApplyGroup_Apply_Limit", Value=290102)]
        Group_ApplyGroup_Apply_Limit = 290102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ApplyGroup_Group_Apply_Limit", Value=290103)]
        Group_ApplyGroup_Group_Apply_Limit = 290103,
            
        /// <summary>
        /// CreateGroup has the only Group sub-range that needs two digits past the hundred, ending
        /// at 290210.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Name_Length_Limit", Value=290200)]
        Group_CreateGroup_Name_Length_Limit = 290200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Name_Has_Filter_Words", Value=290201)]
        Group_CreateGroup_Name_Has_Filter_Words = 290201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Declaration_Length_Limit", Value=290202)]
        Group_CreateGroup_Declaration_Length_Limit = 290202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Declaration_Has_Filter_Words", Value=290203)]
        Group_CreateGroup_Declaration_Has_Filter_Words = 290203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Notice_Length_Limit", Value=290204)]
        Group_CreateGroup_Notice_Length_Limit = 290204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Notice_Has_Filter_Words", Value=290205)]
        Group_CreateGroup_Notice_Has_Filter_Words = 290205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Already_Has_Group", Value=290206)]
        Group_CreateGroup_Already_Has_Group = 290206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Cost_Not_Enough", Value=290207)]
        Group_CreateGroup_Cost_Not_Enough = 290207,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Cost_Type_Not_Exist", Value=290208)]
        Group_CreateGroup_Cost_Type_Not_Exist = 290208,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Name_Already_Exist", Value=290209)]
        Group_CreateGroup_Name_Already_Exist = 290209,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_CreateGroup_Name_First_Cant_Numeric", Value=290210)]
        Group_CreateGroup_Name_First_Cant_Numeric = 290210,
            
        /// <summary>
        /// EditGroup holds 290300–290305. EnterGroup holds 290400, and an upper-case member follows
        /// at 290401.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Declaration_Length_Limit", Value=290300)]
        Group_EditGroup_Declaration_Length_Limit = 290300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Declaration_Has_Filter_Words", Value=290301)]
        Group_EditGroup_Declaration_Has_Filter_Words = 290301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Notice_Length_Limit", Value=290302)]
        Group_EditGroup_Notice_Length_Limit = 290302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Notice_Hash_Filter_Words", Value=290303)]
        Group_EditGroup_Notice_Hash_Filter_Words = 290303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Has_Not_Group", Value=290304)]
        Group_EditGroup_Has_Not_Group = 290304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EditGroup_Has_Not_Right", Value=290305)]
        Group_EditGroup_Has_Not_Right = 290305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_EnterGroup_Not_In_Group", Value=290400)]
        Group_EnterGroup_Not_In_Group = 290400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_GROUP_NEXT_DAY", Value=290401)]
        CITY_GROUP_NEXT_DAY = 290401,
            
        /// <summary>
        /// FindApply holds 290500, FindGroupByName 290600, FindMember 290700, KickMember
        /// 290800–290803 and OpratePosition 290900–290906.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_FindApply_Not_In_Group", Value=290500)]
        Group_FindApply_Not_In_Group = 290500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_FindGroupByName_Not_Find_Group", Value=290600)]
        Group_FindGroupByName_Not_Find_Group = 290600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_FindMember_Not_In_Group", Value=290700)]
        Group_FindMember_Not_In_Group = 290700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_KickMember_Target_Is_Self", Value=290800)]
        Group_KickMember_Target_Is_Self = 290800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_KickMember_Not_In_Group", Value=290801)]
        Group_KickMember_Not_In_Group = 290801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_KickMember_Target_Not_In_Group", Value=290802)]
        Group_KickMember_Target_Not_In_Group = 290802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_KickMember_No_Right", Value=290803)]
        Group_KickMember_No_Right = 290803,
            
        /// <summary>
        /// OpratePosition has seven values, 290900 to 290906. Target_Is_Self is first, as it is in
        /// KickMember (290800) and RefuseApply (291000).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Target_Is_Self", Value=290900)]
        Group_OpratePosition_Target_Is_Self = 290900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Not_In_Group", Value=290901)]
        Group_OpratePosition_Not_In_Group = 290901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Target_Not_In_Group", Value=290902)]
        Group_OpratePosition_Target_Not_In_Group = 290902,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Has_Not_Right", Value=290903)]
        Group_OpratePosition_Has_Not_Right = 290903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Position_Cant_High", Value=290904)]
        Group_OpratePosition_Position_Cant_High = 290904,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Position_Number_Limit", Value=290905)]
        Group_OpratePosition_Position_Number_Limit = 290905,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_OpratePosition_Time_Limit", Value=290906)]
        Group_OpratePosition_Time_Limit = 290906,
            
        /// <summary>
        /// RefuseApply holds 291000–291004, ExitGroup 291100–291101, FindGroupSkill 291200 and
        /// BuildUpgrade 291300–291304.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_RefuseApply_Target_Is_Self", Value=291000)]
        Group_RefuseApply_Target_Is_Self = 291000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_RefuseApply_Not_In_Group", Value=291001)]
        Group_RefuseApply_Not_In_Group = 291001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_RefuseApply_Target_Not_Apply", Value=291002)]
        Group_RefuseApply_Target_Not_Apply = 291002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_RefuseApply_Has_Not_Right", Value=291003)]
        Group_RefuseApply_Has_Not_Right = 291003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_RefuseApply_Target_Already_Group", Value=291004)]
        Group_RefuseApply_Target_Already_Group = 291004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ExitGroup_Not_In_Group", Value=291100)]
        Group_ExitGroup_Not_In_Group = 291100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ExitGroup_Already_Dissoluted", Value=291101)]
        Group_ExitGroup_Already_Dissoluted = 291101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_FindGroupSkill_Not_In_Group", Value=291200)]
        Group_FindGroupSkill_Not_In_Group = 291200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_BuildUpgrade_Juyi_Level_Limit", Value=291300)]
        Group_BuildUpgrade_Juyi_Level_Limit = 291300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_BuildUpgrade_Level_Limit", Value=291301)]
        Group_BuildUpgrade_Level_Limit = 291301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_BuildUpgrade_Not_Find_Cost", Value=291302)]
        Group_BuildUpgrade_Not_Find_Cost = 291302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_BuildUpgrade_Money_Not_Enough", Value=291303)]
        Group_BuildUpgrade_Money_Not_Enough = 291303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_BuildUpgrade_Not_In_Group", Value=291304)]
        Group_BuildUpgrade_Not_In_Group = 291304,
            
        /// <summary>
        /// Contribute holds 291400–291405, GroupSkillUpgrade 291500–291505 and ShopBuy
        /// 291600–291603. Each starts with a Not_In_Group code at its 00 slot.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Not_In_Group", Value=291400)]
        Group_Contribute_Not_In_Group = 291400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Money_Save_Max", Value=291401)]
        Group_Contribute_Money_Save_Max = 291401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Cost_Exchange_Not_Find", Value=291402)]
        Group_Contribute_Cost_Exchange_Not_Find = 291402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Current_Number_Limit", Value=291403)]
        Group_Contribute_Current_Number_Limit = 291403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Cost_Type_Not_Find", Value=291404)]
        Group_Contribute_Cost_Type_Not_Find = 291404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_Contribute_Cost_Not_Enough", Value=291405)]
        Group_Contribute_Cost_Not_Enough = 291405,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Not_In_Group", Value=291500)]
        Group_GroupSkillUpgrade_Not_In_Group = 291500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Build_Level_Limit", Value=291501)]
        Group_GroupSkillUpgrade_Build_Level_Limit = 291501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Skill_Not_Unlock", Value=291502)]
        Group_GroupSkillUpgrade_Skill_Not_Unlock = 291502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Level_Limit", Value=291503)]
        Group_GroupSkillUpgrade_Level_Limit = 291503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Cost_Type_Not_Find", Value=291504)]
        Group_GroupSkillUpgrade_Cost_Type_Not_Find = 291504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_GroupSkillUpgrade_Cost_Not_Enough", Value=291505)]
        Group_GroupSkillUpgrade_Cost_Not_Enough = 291505,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ShopBuy_Not_In_Group", Value=291600)]
        Group_ShopBuy_Not_In_Group = 291600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ShopBuy_Shop_Data_Not_Find", Value=291601)]
        Group_ShopBuy_Shop_Data_Not_Find = 291601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ShopBuy_Cost_Type_Not_Find", Value=291602)]
        Group_ShopBuy_Cost_Type_Not_Find = 291602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Group_ShopBuy_Cost_Not_Enough", Value=291603)]
        Group_ShopBuy_Cost_Not_Enough = 291603,
            
        /// <summary>
        /// The Guild codes start at 300000. Challenge holds ten values, 300000–300009, and
        /// ChallengeJoin holds 300100–300103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Not_Open", Value=300000)]
        Guild_Challenge_Not_Open = 300000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Not_Fight_Time", Value=300001)]
        Guild_Challenge_Not_Fight_Time = 300001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_No_Group", Value=300002)]
        Guild_Challenge_No_Group = 300002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Not_Match", Value=300003)]
        Guild_Challenge_Not_Match = 300003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Daily_Limit", Value=300004)]
        Guild_Challenge_Daily_Limit = 300004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Cant_Find_Target_Role", Value=300005)]
        Guild_Challenge_Cant_Find_Target_Role = 300005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Cant_Target_Role_Locked", Value=300006)]
        Guild_Challenge_Cant_Target_Role_Locked = 300006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Invalid_Star", Value=300007)]
        Guild_Challenge_Invalid_Star = 300007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Invalid_Fight_Star", Value=300008)]
        Guild_Challenge_Invalid_Fight_Star = 300008,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Challenge_Invalid_Member", Value=300009)]
        Guild_Challenge_Invalid_Member = 300009,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ChallengeJoin_Not_Open", Value=300100)]
        Guild_ChallengeJoin_Not_Open = 300100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ChallengeJoin_No_Group", Value=300101)]
        Guild_ChallengeJoin_No_Group = 300101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ChallengeJoin_Not_Match", Value=300102)]
        Guild_ChallengeJoin_Not_Match = 300102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ChallengeJoin_Invalid_Member", Value=300103)]
        Guild_ChallengeJoin_Invalid_Member = 300103,
            
        /// <summary>
        /// RewardBye holds 300200–300204, ViewBattleRecord 300300–300301 and BattleApply
        /// 300400–300406.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_RewardBye_Not_Open", Value=300200)]
        Guild_RewardBye_Not_Open = 300200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_RewardBye_No_Group", Value=300201)]
        Guild_RewardBye_No_Group = 300201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_RewardBye_Not_Match", Value=300202)]
        Guild_RewardBye_Not_Match = 300202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_RewardBye_Has_Match", Value=300203)]
        Guild_RewardBye_Has_Match = 300203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_RewardBye_Has_Reward", Value=300204)]
        Guild_RewardBye_Has_Reward = 300204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ViewBattleRecord_No_Group", Value=300300)]
        Guild_ViewBattleRecord_No_Group = 300300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_ViewBattleRecord_Not_Match", Value=300301)]
        Guild_ViewBattleRecord_Not_Match = 300301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Not_Open", Value=300400)]
        Guild_BattleApply_Not_Open = 300400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_No_Permission", Value=300401)]
        Guild_BattleApply_No_Permission = 300401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Apply_Yet", Value=300402)]
        Guild_BattleApply_Apply_Yet = 300402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Not_Enough_Money", Value=300403)]
        Guild_BattleApply_Not_Enough_Money = 300403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Not_Enough_Level", Value=300404)]
        Guild_BattleApply_Not_Enough_Level = 300404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Not_Enough_Number", Value=300405)]
        Guild_BattleApply_Not_Enough_Number = 300405,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleApply_Time_Limit", Value=300406)]
        Guild_BattleApply_Time_Limit = 300406,
            
        /// <summary>
        /// BattleEnter holds 300500–300504, and BattleAccept holds 300600–300602, the last Guild
        /// values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleEnter_Not_Match", Value=300500)]
        Guild_BattleEnter_Not_Match = 300500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleEnter_Finish_Yet", Value=300501)]
        Guild_BattleEnter_Finish_Yet = 300501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleEnter_Not_Open", Value=300502)]
        Guild_BattleEnter_Not_Open = 300502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleEnter_No_Group", Value=300503)]
        Guild_BattleEnter_No_Group = 300503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleEnter_Time_Limit", Value=300504)]
        Guild_BattleEnter_Time_Limit = 300504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleAccept_Not_Restful", Value=300600)]
        Guild_BattleAccept_Not_Restful = 300600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleAccept_Not_Enough_Behavior", Value=300601)]
        Guild_BattleAccept_Not_Enough_Behavior = 300601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_BattleAccept_Invalid_Map", Value=300602)]
        Guild_BattleAccept_Invalid_Map = 300602,
            
        /// <summary>
        /// The Wing codes are four values, 310000 to 310003. They are the only members of the
        /// 310000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Wing_WingUpgrade_No_Wing", Value=310000)]
        Wing_WingUpgrade_No_Wing = 310000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wing_WingUpgrade_Level_Max", Value=310001)]
        Wing_WingUpgrade_Level_Max = 310001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wing_WingUpgrade_Need_Level_Not_Enough", Value=310002)]
        Wing_WingUpgrade_Need_Level_Not_Enough = 310002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Wing_WingUpgrade_Resource_Not_Enough", Value=310003)]
        Wing_WingUpgrade_Resource_Not_Enough = 310003,
            
        /// <summary>
        /// ChallengeLimit uses 320000–320003 and then 321000. That last value advances the
        /// thousands digit rather than the hundreds, so it is a separate operation placed a
        /// thousand higher.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ChallengeLimit_Attack_CD", Value=320000)]
        ChallengeLimit_Attack_CD = 320000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ChallengeLimit_Attack_Limit", Value=320001)]
        ChallengeLimit_Attack_Limit = 320001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ChallengeLimit_Attack_Level_Limit", Value=320002)]
        ChallengeLimit_Attack_Level_Limit = 320002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ChallengeLimit_Attack_Not_Open", Value=320003)]
        ChallengeLimit_Attack_Not_Open = 320003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ChallengeLimit_LimitExit_Not_In_Room", Value=321000)]
        ChallengeLimit_LimitExit_Not_In_Room = 321000,
            
        /// <summary>
        /// The Homeland codes start at 330000. HomePage holds 330000–330001, FieldOperate nine
        /// values at 330100–330108, TreeBless 330200–330204 and TreeAcquire 330300.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomePage_No_Role", Value=330000)]
        Homeland_HomePage_No_Role = 330000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomePage_Land_Not_Create", Value=330001)]
        Homeland_HomePage_Land_Not_Create = 330001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Land_Not_Create", Value=330100)]
        Homeland_FieldOperate_Land_Not_Create = 330100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Field_Not_Open", Value=330101)]
        Homeland_FieldOperate_Field_Not_Open = 330101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Invalid_SeedId", Value=330102)]
        Homeland_FieldOperate_Invalid_SeedId = 330102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Seed_Need_More_Homelevel", Value=330103)]
        Homeland_FieldOperate_Seed_Need_More_Homelevel = 330103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Not_Enough_Seed", Value=330104)]
        Homeland_FieldOperate_Not_Enough_Seed = 330104,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Field_Not_Plant", Value=330105)]
        Homeland_FieldOperate_Field_Not_Plant = 330105,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Not_Growup_Yet", Value=330106)]
        Homeland_FieldOperate_Not_Growup_Yet = 330106,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Plant_Well", Value=330107)]
        Homeland_FieldOperate_Plant_Well = 330107,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FieldOperate_Grow_Faster_Diamond_Not_Enough", Value=330108)]
        Homeland_FieldOperate_Grow_Faster_Diamond_Not_Enough = 330108,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeBless_Max_Yet", Value=330200)]
        Homeland_TreeBless_Max_Yet = 330200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeBless_Daily_Bless_Max", Value=330201)]
        Homeland_TreeBless_Daily_Bless_Max = 330201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeBless_Bless_Cooldown", Value=330202)]
        Homeland_TreeBless_Bless_Cooldown = 330202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeBless_Bless_Friend_Max", Value=330203)]
        Homeland_TreeBless_Bless_Friend_Max = 330203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeBless_Daily_Bless_Friend_Yet", Value=330204)]
        Homeland_TreeBless_Daily_Bless_Friend_Yet = 330204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_TreeAcquire_Bless_No_Max", Value=330300)]
        Homeland_TreeAcquire_Bless_No_Max = 330300,
            
        /// <summary>
        /// The Homeland_HomeOccupyAttack codes hold 340000–340007, and an upper-case member follows
        /// at 340008. Homeland names continue into this new ten-thousand block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Cant_Occupy_Self", Value=340000)]
        Homeland_HomeOccupyAttack_Cant_Occupy_Self = 340000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Pet_Number_Not_Enough", Value=340001)]
        Homeland_HomeOccupyAttack_Pet_Number_Not_Enough = 340001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Occupy_Max", Value=340002)]
        Homeland_HomeOccupyAttack_Occupy_Max = 340002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Attack_Pet_Not_Find", Value=340003)]
        Homeland_HomeOccupyAttack_Attack_Pet_Not_Find = 340003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Attack_Pet_Status_Not_Wait", Value=340004)]
        Homeland_HomeOccupyAttack_Attack_Pet_Status_Not_Wait = 340004,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Cant_Occupy_Or_Save_Self_Slave", Value=340005)]
        Homeland_HomeOccupyAttack_Cant_Occupy_Or_Save_Self_Slave = 340005,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_Save_Target_Dont_Occupy", Value=340006)]
        Homeland_HomeOccupyAttack_Save_Target_Dont_Occupy = 340006,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyAttack_You_Are_Slave", Value=340007)]
        Homeland_HomeOccupyAttack_You_Are_Slave = 340007,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_TEAM_CANT_NULL", Value=340008)]
        CITY_TEAM_CANT_NULL = 340008,
            
        /// <summary>
        /// HomeOccupyDefend holds 340100–340103. HomeInteraction holds 340200–340201, followed by
        /// four upper-case codes at 340202–340205 in the same hundred.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyDefend_Pet_Number_Not_Enough", Value=340100)]
        Homeland_HomeOccupyDefend_Pet_Number_Not_Enough = 340100,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyDefend_Already_Occupy_Or_Defend", Value=340101)]
        Homeland_HomeOccupyDefend_Already_Occupy_Or_Defend = 340101,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyDefend_Pet_Not_Find", Value=340102)]
        Homeland_HomeOccupyDefend_Pet_Not_Find = 340102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeOccupyDefend_Pet_Dont_Wait", Value=340103)]
        Homeland_HomeOccupyDefend_Pet_Dont_Wait = 340103,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeInteraction_Type_Number_Max", Value=340200)]
        Homeland_HomeInteraction_Type_Number_Max = 340200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeInteraction_Target_Isnt_Slave", Value=340201)]
        Homeland_HomeInteraction_Target_Isnt_Slave = 340201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOLEST_TARGET_NOT_ONLINE", Value=340202)]
        MOLEST_TARGET_NOT_ONLINE = 340202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOLEST_MIND_NOT_ENOUGH", Value=340203)]
        MOLEST_MIND_NOT_ENOUGH = 340203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOLEST_CHEST_NOT_ENOUGH", Value=340204)]
        MOLEST_CHEST_NOT_ENOUGH = 340204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOLEST_SELF_CHEST_NOT_FULL", Value=340205)]
        MOLEST_SELF_CHEST_NOT_FULL = 340205,
            
        /// <summary>
        /// Homeland_FriendList holds 350000–350001, and HomeChestReceive holds 360000–360001. Each
        /// takes a whole ten-thousand block for two values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FriendList_No_Group", Value=350000)]
        Homeland_FriendList_No_Group = 350000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_FriendList_String_Length_Limit", Value=350001)]
        Homeland_FriendList_String_Length_Limit = 350001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeChestReceive_No_Homeland", Value=360000)]
        Homeland_HomeChestReceive_No_Homeland = 360000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Homeland_HomeChestReceive_Time_Not_Enough", Value=360001)]
        Homeland_HomeChestReceive_Time_Not_Enough = 360001,
            
        /// <summary>
        /// The Lucky codes use LuckyCardClick at 370000–370003 and a single LuckyCardReset code at
        /// 370100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Lucky_LuckyCardClick_Position_Is_Not_Exist", Value=370000)]
        Lucky_LuckyCardClick_Position_Is_Not_Exist = 370000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Lucky_LuckyCardClick_Position_Already_Get", Value=370001)]
        Lucky_LuckyCardClick_Position_Already_Get = 370001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Lucky_LuckyCardClick_All_Get", Value=370002)]
        Lucky_LuckyCardClick_All_Get = 370002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Lucky_LuckyCardClick_Cost_Not_Enough", Value=370003)]
        Lucky_LuckyCardClick_Cost_Not_Enough = 370003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Lucky_LuckyCardReset_Has_Not_Get", Value=370100)]
        Lucky_LuckyCardReset_Has_Not_Get = 370100,
            
        /// <summary>
        /// Pvp_ChaosMatch holds 380000–380001. ChaosReward then takes 380100 and 380200–380202.
        /// These Pvp-prefixed members lie far outside the 40000 range that the other Pvp codes use.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosMatch_Match_Status_Error", Value=380000)]
        Pvp_ChaosMatch_Match_Status_Error = 380000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosMatch_Not_Open", Value=380001)]
        Pvp_ChaosMatch_Not_Open = 380001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosReward_Award_Already_Get", Value=380100)]
        Pvp_ChaosReward_Award_Already_Get = 380100,
            
        /// <summary>
        /// ChaosReward uses two hundreds, a single code at 380100 and three at 380200–380202, so it
        /// does not follow the one-hundred-per-operation layout.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosReward_Chest_Point_Not_Enough", Value=380200)]
        Pvp_ChaosReward_Chest_Point_Not_Enough = 380200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosReward_Chest_Times_Not_Enough", Value=380201)]
        Pvp_ChaosReward_Chest_Times_Not_Enough = 380201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pvp_ChaosReward_Type_Error", Value=380202)]
        Pvp_ChaosReward_Type_Error = 380202,
            
        /// <summary>
        /// This is the highest block, 390000 to 390002, with three upper-case members. 390002 is
        /// the largest value in the enum and still encodes in three varint bytes. C# accepts two
        /// members with the same number, so a newly added code must be checked by hand to be
        /// unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_OBJ_YIN_NOT_ENOUGH", Value=390000)]
        CITY_OBJ_YIN_NOT_ENOUGH = 390000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_OBJ_TREASURE_ERROR", Value=390001)]
        CITY_OBJ_TREASURE_ERROR = 390001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CITY_OBJ_YANG_NOT_ENOUGH", Value=390002)]
        CITY_OBJ_YANG_NOT_ENOUGH = 390002
    }
}
