/*
 * Input for creating a folder; Name and OnExists must both be set when the object is created.
 */
#nullable disable
namespace Drabevex.Api.ApiUi;

internal class FolderCreation
{
    public required string Name { get; set; }
    public required string OnExists { get; set; }
}
