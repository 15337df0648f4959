/// <summary>
/// Called by Constellation when a star map is built.
/// </summary>
public delegate void CreateStarMapEnd();
