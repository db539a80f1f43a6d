/*
 * Declares an upload queue with start and stop controls, a call that cancels queued uploads, and a
 * read of the queued items. It also declares a cancellable batch upload over a read-only list that
 * returns a bool.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IUploadService
{
    bool IsUploading();
    Task<bool> UploadAllFiles(IReadOnlyList<UploadModel> uploads, CancellationToken ct);
    Task CancelAllUploadsInQueue();
    /// <summary>
    /// Starting the queue is synchronous but stopping it is asynchronous, so callers must await
    /// StopProcessingUploadQueue.
    /// </summary>
    void StartProcessingUploadQueue();
    Task StopProcessingUploadQueue();
    IEnumerable<UploadModel> GetAllUploadsFromQueue();
}
