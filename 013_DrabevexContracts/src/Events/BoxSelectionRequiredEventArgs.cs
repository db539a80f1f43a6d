/*
 * Carries the host key for which a box selection is required, set once in the constructor.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Events;

public class BoxSelectionRequiredEventArgs : EventArgs
{
    public BoxSelectionRequiredEventArgs(DrabevexHostKey hostKey)
    {
        HostKey = hostKey;
    }

    public DrabevexHostKey HostKey { get; }
}
