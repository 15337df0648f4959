namespace Seed
{
    /// <summary>
    /// Message indexes of the challengelimit package, as in Messages.
    /// </summary>
    enum ChallengeLimitMsgIdEnum
    {
        ENTER_LIMIT = Messages.ChallengelimitEnterLimit,
        ATTACK = Messages.ChallengelimitAttack,
        LIMIT_EXIT = Messages.ChallengelimitLimitExit,
    }
}
