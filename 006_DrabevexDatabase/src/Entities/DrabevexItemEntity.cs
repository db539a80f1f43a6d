using System.ComponentModel.DataAnnotations.Schema;

namespace Drabevex.Database.Entities;

/// <summary>
/// Shared columns for boxes, folders and files; Column order puts DrabevexId, HostName and UserId
/// first in each table.
/// </summary>
public class DrabevexItemEntity
{
    [Column(Order = 0)]
    public required string DrabevexId { get; set; }

    [Column(Order = 1)]
    public required string HostName { get; set; }

    [Column(Order = 2)]
    public required string UserId { get; set; }

    [Column(Order = 3)]
    public required string Name { get; set; }

    [Column(Order = 4)]
    public required string? Description { get; set; }
}
