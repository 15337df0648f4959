namespace Seed
{
    /// <summary>
    /// The state of a ChunkEntity: loading its file index, downloading its files, or neither.
    /// </summary>
    enum DownLoadStatus
    {
        Idle,
        LoadResIndex,
        LoadResEntity,
        Error,
    }
}
