/*
 * Names of logic modules; each value equals the part of the constant's name after its LogicID_
 * prefix.
 */
namespace Seed
{
    public class LogicID
    {

        public const string LogicID_InviteFriend = "InviteFriend";
        

        public const string LogicID_PetTipLogic = "PetTipLogic";
        


        public const string LogicID_BattleActivity = "BattleActivity";



        public const string LogicID_Statistics = "Statistics";
        

        public const string LogicID_PrintPoint = "PrintPoint";
        

        public const string LogicID_SyncResource = "SyncResource";

        public const string LogicID_OnlineAward = "OnlineAward";

    }
}
