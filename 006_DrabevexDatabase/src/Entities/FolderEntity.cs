/*
 * A folder row keyed by host, user and DrabevexId. Its Box navigation uses HostName, UserId and
 * DrabevexBoxId as a composite foreign key, so a folder can only link to a box under the same host
 * and user.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

[PrimaryKey(nameof(HostName), nameof(UserId), nameof(DrabevexId))]
public class FolderEntity : DrabevexItemEntity
{
    public required string DrabevexBoxId { get; set; }
    
    [ForeignKey($"{nameof(HostName)}, {nameof(UserId)}, {nameof(DrabevexBoxId)}")]
    public virtual BoxEntity Box { get; set; }

    public string? ParentFolderId { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }
}
