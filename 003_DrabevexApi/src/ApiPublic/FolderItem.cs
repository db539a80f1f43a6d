/*
 * Holds one folder-listing entry: ids, name, description, creation time, size and whether it is a
 * folder, file or note.
 */
using System;
using Drabevex.Api.ApiPublic.Enums;

namespace Drabevex.Api.ApiPublic;

internal class FolderItem
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string ParentFolderId { get; set; }
    public ItemType Type { get; set; }
    public long Size { get; set; }
}
