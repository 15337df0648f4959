namespace Seed
{
    /// <summary>
    /// Package ids of messages built outside their handlers.
    /// </summary>
    class GlobalConst
    {
        public class MsgType
        {
            /// <summary>
            /// GM commands (shared.GmOption).
            /// </summary>
            public const int GM = Packages.Shared;
            /// <summary>
            /// The player's battle messages (raid).
            /// </summary>
            public const int Player = Packages.Raid;
        }
    }
}
