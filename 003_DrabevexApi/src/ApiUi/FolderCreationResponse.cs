/*
 * Holds a new folder's name, its id and its creation time as a long number.
 */
#nullable disable
namespace Drabevex.Api.ApiUi;

internal class FolderCreationResponse
{
    public string Name { get; set; }
    public string Id { get; set; }
    public long DateCreated { get; set; }
}
