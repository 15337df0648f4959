namespace Seed
{
    /// <summary>
    /// The states (and the ids of the game actions that lead to them) a PlayerObject registers;
    /// the values are those of StateId.
    /// </summary>
    enum PlayerState
    {
        ON_IDLE = StateId.idle,
        ON_MOVE = StateId.move,
        ON_PRE_ATTCK = StateId.preAttack,
        ON_ATTACK = StateId.attack,
        ON_ATTACK_BACK = StateId.attackBack,
        ON_HURT = StateId.hurt,
        ON_HURT_CONTINUE = StateId.hurtContinue,
        ON_HURT_STOP = StateId.hurtStop,
        ON_DEAD = StateId.dead,
        ON_NAVIGATION = StateId.navigation,
        ON_FALLING = StateId.falling,
        ON_STIFF = StateId.stop,
        ON_FAINT = StateId.faint,
    }
}
