/// <summary>
/// Asks for the star map with the given tag id to be built (Constellation's page turns).
/// </summary>
public delegate void CreateNewStarMap(int tagId);
