/*
 * Queue item states; the aliases map onto Queued, InProgress and Cancelled, so Cancelling equals
 * Cancelled.
 */
namespace Drabevex.Contracts.Enums;

public enum QueueItemState
{
    Queued,
    InProgress,
    Cancelled,
    Finished,
    Failed,

    Pending = Queued,
    New = Queued,
    InQueue = Queued,
    QUEUED = Queued,
    INPROGRESS = InProgress,
    Cancelling = Cancelled,
    CANCELED = Cancelled
}
