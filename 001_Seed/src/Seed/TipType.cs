namespace Seed
{
    /// <summary>
    /// Which text TextTipFrame.ShowTip shows.
    /// </summary>
    enum TipType
    {
        Type_Info,
        Type_Battle_End,
        Type_Invalid_Battle,
        TT_FlyUp,
    }
}
