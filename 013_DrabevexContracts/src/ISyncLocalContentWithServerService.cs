using Drabevex.Contracts.Models;

namespace Drabevex.Contracts;

/// <summary>
/// Sends new and changed local content to the server (implemented by
/// Drabevex.Services.Sync.SyncLocalContentWithServerService).
/// </summary>
public interface ISyncLocalContentWithServerService
{
    Task<bool> HandleLocalItemsInSyncRoot();
    Task<bool> CreateNewContentForBoxOnServer(BoxModel box, CancellationToken ct);
}
