/*
 * Holds a folder's own fields plus its child FolderItem entries, with Limit and Next alongside;
 * Items starts as an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using Drabevex.Api.ApiPublic.Enums;

namespace Drabevex.Api.ApiPublic;

internal class ListItemsResponse
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string ParentFolderId { get; set; }
    public long Size { get; set; }
    public ICollection<FolderItem> Items { get; set; } = new List<FolderItem>();
    public int Limit { get; set; }
    public string Next { get; set; }
}
