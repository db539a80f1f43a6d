/*
 * Folder item data: its box id, optional parent folder id and creation time.
 */
namespace Drabevex.Contracts.Models;

public class FolderModel : DrabevexItemModel
{
    public string DrabevexBoxId { get; set; }
    public string? ParentFolderId { get; set; }
    public DateTime? CreatedAt { get; set; }
}
