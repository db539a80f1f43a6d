namespace Drabevex.Contracts.Services;

/// <summary>
/// Fills placeholder file data during a download and shows its progress.
/// </summary>
public interface ITransferDataWrapper
{
    /// <param name="offSet">
    /// Offset of the file chunk that is being provided. Must be a multiple of <see cref="TransferDataWrapper.ChunkDataWriteMultiple"/>
    /// </param>
    void HydrateWithChunk(byte[] chunkOfFileData, long offSet);

    /// <summary>
    /// The column in explorer grows width/scroll to provide better user experience indicating progress
    /// </summary>
    void UpdateProgressInWindowsExplorerColumn(long expectedFileSize, long totalBytesAlreadyRead);
        
    /// <summary>
    /// Call this when a transfer fails; the expected size is passed so the shown progress can be
    /// reset.
    /// </summary>
    void SetUnsuccessfulState(long expectedFileSize);
}
