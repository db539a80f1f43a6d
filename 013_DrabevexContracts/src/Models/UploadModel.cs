/*
 * A queued upload: target box, local file path and parent id.
 */
namespace Drabevex.Contracts.Models;

public class UploadModel : QueueItemModel
{
    public string BoxId { get; set; }
    public string LocalFilePath { get; set; }
    public string ParentId { get; set; }
}
