namespace Seed
{
    /// <summary>
    /// Ids of s_multi_language texts, for MultiLangMgr.GetText.
    /// </summary>
    enum LanguageTextType
    {
        ACTIVITY_TIME = 21000010,
        OPENTREASURE_RECHARGE_TITLE = 21000263,
        OPENTREASURE_RECHARGE_CONTENT = 21000268,
        // The pet raffle's two texts have no other caller to fix their ids; they sit before the
        // exchange board's.
        OPENTREASURE_PET_CLOSING = 700621,
        OPENTREASURE_PET_OPENINF = 700622,
        LOTTERY_EXCHANGE_BOARD = 700623,
    }
}
