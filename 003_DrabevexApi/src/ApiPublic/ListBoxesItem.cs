/*
 * Holds one box from a box listing: its type, root folder id, content size and last change time.
 * The optional deletion schedule and access window objects stay null unless set.
 */
using System;

#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class ListBoxesItem
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public BoxType Type { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string RootFolderId { get; set; }
    public BoxScheduledDeletion DeleteConfig { get; set; }
    public DateTimeOffset ContentLastChangedAt { get; set; }
    public long ContentSize { get; set; }
    public AccessValidityInterval AccessValidityInterval { get; set; }
}
