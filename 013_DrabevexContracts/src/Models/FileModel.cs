/*
 * Item data of a file: optional parent folder, creation time and size.
 */
namespace Drabevex.Contracts.Models;

public class FileModel : DrabevexItemModel
{
    public string? ParentFolderId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public long Size { get; set; }
}
