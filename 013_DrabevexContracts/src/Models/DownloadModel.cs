/*
 * A queued download of one file, with its path relative to the sync root, name, size and an
 * optional placeholder hydration handler.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Contracts.Models;

public class DownloadModel : QueueItemModel
{
    public string RelativeFilePathInSyncRoot { get; set; }
    public string FileName { get; set; }
    public long FileSize { get; set; }
    public IPlaceholderHydrationHandler? PlaceholderHydrationHandler { get; set; }
}
