/*
 * Holds one page of boxes with its paging fields; Items starts as an empty list rather than null.
 */
using System.Collections.Generic;

#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class ListBoxesResponse
{
    public string From { get; set; }
    public int Size { get; set; }
    public ICollection<ListBoxesItem> Items { get; set; } = new List<ListBoxesItem>();
    public int Limit { get; set; }
    public string Next { get; set; }
}
