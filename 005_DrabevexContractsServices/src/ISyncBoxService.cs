/*
 * Declares one cancellable asynchronous call that syncs a BoxModel, takes a flag that forces a
 * tree sync, and returns a bool.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface ISyncBoxService
{
    Task<bool> SyncBox(BoxModel box, bool forceTreeSync, CancellationToken ct);
}
