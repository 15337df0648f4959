namespace Seed
{
    /// <summary>
    /// The npc type (ActorData.npcType) of an actor that is no npc, e.g. a player.
    /// </summary>
    enum NetType
    {
        None = 0,
    }
}
