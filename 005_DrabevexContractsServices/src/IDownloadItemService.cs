/*
 * Downloads a single file described by a DownloadModel, with a cancellation token.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IDownloadItemService
{
    Task DownloadDrabevexFile(DownloadModel downloadModel, CancellationToken ct);
}
