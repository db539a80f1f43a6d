/*
 * Renames a local item, given by identifier and box id, from its original path to a target path.
 */
namespace Drabevex.Contracts.Services;

public interface IRenameLocalItemService
{
    Task RenameLocalItem(string identifier, string boxId, string originalPath, string targetPath);
}
