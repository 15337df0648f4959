namespace Seed
{
    /// <summary>
    /// One chat line shown in battle: channel type, channel image, vip mark and text.
    /// </summary>
    public class FightChatMessage
    {
        public int type;
        public string channel = string.Empty;
        public string vip = string.Empty;
        public string message = string.Empty;
    }
}
