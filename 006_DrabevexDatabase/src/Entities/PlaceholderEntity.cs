/*
 * A placeholder row keyed by Identifier that holds the target path, file size, an optional parent
 * id, the target type, timestamps and a NeedsSync flag. DbContextDrabevex puts a unique index on
 * RelativePathToTarget, so no two rows can share a target path.
 */
using Drabevex.Contracts.Enums;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

[PrimaryKey(nameof(Identifier))]
public class PlaceholderEntity
{
    public required string Identifier { get; set; }

    public required string RelativePathToTarget { get; set; }

    public required long FileSize { get; set; }

    public required string? ParentId { get; set; }

    public required PlaceholderTargetType PlaceholderTargetType { get; set; }


    public required DateTime? CreatedAt { get; set; }

    public required DateTime LastContentChangedAt { get; set; }

    /// <summary>
    /// Indicates whether this placeholder needs synchronization with its cloud counterpart.
    /// </summary>
    public required bool NeedsSync { get; set; }
}
