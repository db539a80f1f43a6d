/*
 * Holds one folder and, through Files and nested Folders of the same type, a whole subtree beneath
 * it.
 */
using System.Collections.Generic;

#nullable disable
namespace Drabevex.Api.ApiClassic.Dtos;

internal class BoxFolder
{
    public string Name { get; set; }
    public string Desc { get; set; }
    public string NodeId { get; set; }
    public string PathId { get; set; }
    public ICollection<BoxFile> Files { get; set; }
    public ICollection<BoxFolder> Folders { get; set; }

    public long? Ts { get; set; }
}
