using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

/// <summary>
/// A local placeholder of a box, folder, file or asset (the model of PlaceholderEntity).
/// </summary>
public class PlaceholderModel
{
    public string Identifier { get; set; }
    public string RelativePathToTarget { get; set; }
    public long FileSize { get; set; }
    public string? ParentId { get; set; }
    public PlaceholderTargetType PlaceholderTargetType { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime LastContentChangedAt { get; set; }
    public bool NeedsSync { get; set; }
}
