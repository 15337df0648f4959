/// <summary>
/// Called by SinglePveMap when a slide ends, with the id of the map now shown.
/// </summary>
public delegate void MoveEndInitMap(int mapId);
