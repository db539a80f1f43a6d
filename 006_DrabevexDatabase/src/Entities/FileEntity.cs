using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

/// <summary>
/// The key includes HostName and UserId, so identical DrabevexIds under different users stay
/// distinct rows.
/// </summary>
[PrimaryKey(nameof(HostName), nameof(UserId), nameof(DrabevexId))]
public class FileEntity : DrabevexItemEntity
{
    public required string ParentFolderId { get; set; }
    
    /// <summary>
    /// The foreign key reuses HostName and UserId, so a file's parent folder always belongs to the
    /// same host and user.
    /// </summary>
    [ForeignKey($"{nameof(HostName)}, {nameof(UserId)}, {nameof(ParentFolderId)}")]
    public virtual FolderEntity ParentFolder { get; set; }

    public long Size { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }
}
