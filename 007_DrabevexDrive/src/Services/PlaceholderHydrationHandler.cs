/*
 * Writes file content for a placeholder and reports progress through ITransferDataWrapper.
 * WriteToFileFromStream copies a stream into a newly created file in blocks of up to 4,096 bytes
 * and updates the Explorer progress column after each block. HydratePlaceHolderFromLocalFile reads
 * a local file in chunks of up to 409,600 bytes and hands each chunk to the wrapper with its
 * offset. ResetStatus and SetHydrationToUnsuccessful pass a reset or a failure on to the same
 * wrapper.
 */
using Drabevex.Contracts.Services;
using System.IO;

namespace Drabevex.Drive.Services;

public class PlaceholderHydrationHandler : IPlaceholderHydrationHandler
{
    #region Fields

    private readonly ITransferDataWrapper _transferDataWrapper;
    internal const int BUFFER_SIZE_DOWNLOAD = 4096;
    internal const int BUFFER_SIZE_LOCAL_ACTIONS = 4096 * 100;

    #endregion

    #region Public Methods

    public PlaceholderHydrationHandler(ITransferDataWrapper transferDataWrapper)
    {
        _transferDataWrapper = transferDataWrapper;
    }

    public async Task<long> WriteToFileFromStream(Stream stream, string filePath, long expectedFileSize, CancellationToken ct)
    {
        long totalBytesAlreadyRead = 0;
        using (FileStream targetStream = new(filePath, FileMode.Create, FileAccess.Write, FileShare.None, BUFFER_SIZE_DOWNLOAD, FileOptions.Asynchronous))
        {
            // The buffer is never larger than the expected size. For 1,000 expected bytes it is
            // 1,000 bytes; for 10,000 it is 4,096, and a full stream then yields reads of 4,096,
            // 4,096 and 1,808.
            int count = (int)Math.Min(BUFFER_SIZE_DOWNLOAD, expectedFileSize);
            byte[] buffer = new byte[count];
            int bytesRead = 0;
            // Passing false lets the last short read return fewer bytes instead of throwing. A
            // return of 0 marks the end of the stream and ends the loop.
            while ((bytesRead = await stream.ReadAtLeastAsync(buffer, count, false)) > 0)
            {
                ct.ThrowIfCancellationRequested();

                totalBytesAlreadyRead += bytesRead;
                // Progress is capped at expectedFileSize, so a stream longer than expected never
                // reports more than that.
                _transferDataWrapper.UpdateProgressInWindowsExplorerColumn(expectedFileSize, Math.Min(totalBytesAlreadyRead, expectedFileSize));

                await targetStream.WriteAsync(buffer.AsMemory(0, bytesRead), ct);
            }
        }

        // Returns the bytes actually read, which may differ from expectedFileSize.
        return totalBytesAlreadyRead;
    }

    public void ResetStatus()
    {
        _transferDataWrapper.UpdateProgressInWindowsExplorerColumn(0, 0);
    }

    public async Task HydratePlaceHolderFromLocalFile(string filePath, long expectedFileSize, CancellationToken ct)
    {
        using (StreamReader streamReader = new(filePath))
        {
            long offset = 0;
            long totalBytesAlreadyRead = 0L;
            long missingByteCount = expectedFileSize;
            while (missingByteCount > 0)
            {
                ct.ThrowIfCancellationRequested();

                // Each chunk is at most 409,600 bytes. A 1,000,000-byte file gives chunks of
                // 409,600, 409,600 and 180,800.
                int bytesToRead = missingByteCount < BUFFER_SIZE_LOCAL_ACTIONS
                                  ? (int)missingByteCount
                                  : BUFFER_SIZE_LOCAL_ACTIONS;

                byte[] buffer = new byte[bytesToRead];
                // Without the throwOnEndOfStream argument, ReadAtLeastAsync throws
                // EndOfStreamException if the file ends before the chunk is full. A file shorter
                // than expectedFileSize therefore ends the method with that exception.
                int bytesRead = await streamReader.BaseStream.ReadAtLeastAsync(buffer, bytesToRead);
                totalBytesAlreadyRead += bytesRead;

                _transferDataWrapper.HydrateWithChunk(buffer, offset);

                // Every read fills its whole buffer, so adding the full chunk size keeps offset
                // equal to the bytes handed over so far for every chunk that is sent.
                offset += BUFFER_SIZE_LOCAL_ACTIONS;
                missingByteCount = expectedFileSize - totalBytesAlreadyRead;
            }
        }
    }

    public void SetHydrationToUnsuccessful(long expectedFileSize)
    {
        _transferDataWrapper.SetUnsuccessfulState(expectedFileSize);
    }

    #endregion
}
