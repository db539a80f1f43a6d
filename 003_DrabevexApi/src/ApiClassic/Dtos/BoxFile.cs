/*
 * Holds one file entry: name, node and path ids, size, optional timestamp.
 */
#nullable disable
namespace Drabevex.Api.ApiClassic.Dtos;

internal class BoxFile
{
    public string Name { get; set; }
    public string NodeId { get; set; }
    public string PathId { get; set; }
    public long Size { get; set; }
    public long? Ts { get; set; }
}
