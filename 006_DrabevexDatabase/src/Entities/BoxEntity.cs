using Drabevex.Contracts.Enums;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

/// <summary>
/// Boxes are unique per host, user and DrabevexId, so the same DrabevexId may exist under different
/// users or hosts.
/// </summary>
[PrimaryKey(nameof(HostName), nameof(UserId), nameof(DrabevexId))]
public class BoxEntity : DrabevexItemEntity
{
    public required string? OriginalName { get; set; }

    public BoxType BoxType { get; set; }

    public DateTime? ExpiresAt { get; set; }

    public DateTime LastContentChangedAt { get; set; }

    public long Bytes { get; set; }

    public required string RootFolderId { get; set; }

    /// <summary>
    /// Required on creation; existing rows get this value from the post-migration update.
    /// </summary>
    public required bool SelectedForSync { get; set; }

    public required DateTimeOffset? AccessValidityIntervalStartAt { get; set; }

    public required DateTimeOffset? AccessValidityIntervalEndAt { get; set; }
}
