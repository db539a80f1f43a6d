/*
 * Manages a download queue: downloads are added and processing is started and stopped. Callers can
 * check whether a download runs, cancel everything queued or list the queue. Starting is
 * synchronous while stopping returns a task to await.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IDownloadService
{
    Task AddDownload(DownloadModel downloadModel);
    void StartProcessingDownloadQueue();
    Task StopProcessingDownloadQueue();
    bool IsDownloadRunning();
    Task CancelAllDownloadsInQueue();
    IEnumerable<DownloadModel> GetAllDownloadsFromQueue();
}
