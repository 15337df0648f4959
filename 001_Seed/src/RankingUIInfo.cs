/// <summary>
/// Plain data holders passed to the ranking screen.
/// </summary>
public class RankingUIInfo {

    /// <summary>
    /// A ranking row (isBase) or the player's own rank in one ranking type; isOut means not
    /// ranked.
    /// </summary>
    public class RankInfo {
        public int uiId;
        public int level;
        public bool isBase;
        public bool isMine;
        public bool isOut;
        public string nickName = string.Empty;
        public string value1 = string.Empty;
        public string value2 = string.Empty;
        public string typeName = string.Empty;
    }
}
