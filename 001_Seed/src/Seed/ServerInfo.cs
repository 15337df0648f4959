namespace Seed
{
    /// <summary>
    /// One game server of the partition list; ip is "host:port".
    /// </summary>
    class ServerInfo
    {
        public int id;
        public string ip;
        public string name;
        public int status;
        public int maintain;
        public string content;
        public int group;
    }
}
