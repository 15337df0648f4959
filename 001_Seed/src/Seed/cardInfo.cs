namespace Seed
{
    /// <summary>
    /// One card of the raffle board. position is 1-based; a card the server already placed
    /// (position above zero) has been opened and shows face up.
    /// </summary>
    public class cardInfo
    {
        public string name = string.Empty;
        public string icon = string.Empty;
        public int num;
        public int index;
        public int position;
        public bool isPositive;

        public cardInfo(string icon, string name, int num, int index, int position)
        {
            this.name = name;
            this.icon = icon;
            this.num = num;
            this.index = index;
            this.position = position;
            this.isPositive = position > 0;
        }
    }
}
