/*
 * Carries the host key and box id under which local items were added to the sync root; both are
 * set once in the constructor.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Events;

public class LocalItemsAddedToSyncRootEventArgs : EventArgs
{
    public LocalItemsAddedToSyncRootEventArgs(DrabevexHostKey drabevexHostKey, string boxId)
    {
        DrabevexHostKey = drabevexHostKey;
        BoxId = boxId;
    }

    public DrabevexHostKey DrabevexHostKey { get; }
    public string BoxId { get; }
}
