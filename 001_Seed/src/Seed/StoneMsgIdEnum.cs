namespace Seed
{
    /// <summary>
    /// Message indexes of the stone package, as in Messages.
    /// </summary>
    enum StoneMsgIdEnum
    {
        SYNTHESIS = Messages.StoneSynthesis,
        SET_STONE = Messages.StoneSetStone,
        REMOVE_STONE = Messages.StoneRemoveStone,
        SYNTHESIS_STONE = Messages.StoneSynthesisStone,
    }
}
