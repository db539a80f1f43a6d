/*
 * Lists the kinds a FolderItem can be: FOLDER, FILE and NOTE.
 */
namespace Drabevex.Api.ApiPublic.Enums;

internal enum ItemType
{
    FOLDER,
    FILE,
    NOTE
}
