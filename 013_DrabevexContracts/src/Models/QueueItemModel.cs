using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

/// <summary>
/// An item of an upload or download queue, found by its Identifier.
/// </summary>
public abstract class QueueItemModel
{
    public string Identifier { get; set; }
    public QueueItemState State { get; set; }
    public DrabevexHostKey HostKey { get; set; }
    public bool HasPriority { get; set; }
}
