/*
 * Holds two optional times, a scheduled deletion and a deletion warning.
 */
using System;

namespace Drabevex.Api.ApiPublic;

internal class BoxScheduledDeletion
{
    public DateTimeOffset? ScheduledDeletionAt { get; set; }
    public DateTimeOffset? WarningDeletionAt { get; set; }
}
