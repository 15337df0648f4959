namespace Seed
{
    /// <summary>
    /// The login steps PrintPointLogic records, numbered in the order they happen after the start
    /// of the game (point 1).
    /// </summary>
    class PrintPointOp
    {
        public const int GetServerList = 2;
        public const int LoginComplete = 3;
        public const int ConnectServer = 4;
    }
}
