/*
 * Handles a local rename of a placeholder between two paths, using the handler to apply or block
 * it.
 */
namespace Drabevex.Contracts.Services;

public interface IHandleRenameService
{
    Task HandleLocalRename(string placeholderIdentifier, string originalPath, string targetPath, IPlaceholderRenameHandler placeholderRenameHandler);
}
