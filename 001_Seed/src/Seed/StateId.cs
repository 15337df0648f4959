/*
 * Integer ids for actor states and the two state types. IdleState and MoveState compare
 * StateMgr.LastState() against these ids, and State uses StateType to decide whether runTime
 * advances and time-outs apply.
 */
namespace Seed
{
    class StateId
    {
        public const int none = 0;
        public const int idle = 1;
        public const int move = 2;
        public const int preAttack = 3;
        public const int attack = 4;
        public const int attackBack = 5;
        public const int hurt = 6;
        public const int hurtContinue = 7;
        public const int hurtStop = 8;
        public const int dead = 9;
        public const int navigation = 10;
        public const int falling = 11;
        public const int stop = 12;
        public const int faint = 13;
    }

    class StateType
    {
        public const int auto = 0;
        public const int manual = 1;
    }
}
