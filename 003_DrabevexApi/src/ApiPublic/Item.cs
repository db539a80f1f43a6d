/*
 * Holds one uploaded item: ids, name, creation time, size and its UploadResult outcome.
 */
using System;
using Drabevex.Api.ApiPublic.Enums;

namespace Drabevex.Api.ApiPublic;

internal class Item
{
    public string Id { get; set; }
    public string Name { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string ParentId { get; set; }
    public UploadResult UploadResult { get; set; }
    public long Size { get; set; }
}
