namespace Seed
{
    /// <summary>
    /// The steps of ResLoadFlow, in the order it takes them.
    /// </summary>
    enum ResLoadStatus
    {
        GainStreamingAssetFiles,
        MoveFilesAssetToExpansion,
        CopyNecessaryFiles,
        LoadData,
    }
}
