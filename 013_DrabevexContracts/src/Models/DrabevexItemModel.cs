namespace Drabevex.Contracts.Models;

/// <summary>
/// Shared part of boxes, folders and files (the model of DrabevexItemEntity).
/// </summary>
public class DrabevexItemModel
{
    public DrabevexHostKey DrabevexHostKey { get; set; }
    public string DrabevexId { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
}
