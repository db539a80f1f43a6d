using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

/// <summary>
/// Shares its key with PlaceholderEntity, giving at most one file row per placeholder.
/// </summary>
[PrimaryKey(nameof(Identifier))]
public class PlaceholderFileEntity
{
    public required string Identifier { get; set; }

    /// <summary>
    /// The hash value representing the file contents at the time it was downloaded.
    /// </summary>
    public required string? FileHash { get; set; }

    /// <summary>
    /// Identifier is both the key and the foreign key, making this a one-to-one extension of a
    /// placeholder.
    /// </summary>
    [ForeignKey(nameof(Identifier))]
    public virtual PlaceholderEntity Placeholder { get; set; }
}
