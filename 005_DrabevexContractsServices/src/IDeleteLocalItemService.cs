/*
 * Handles a local delete of a path; the handler's ExecuteDelete and BlockDelete let the outcome be
 * applied or refused.
 */
namespace Drabevex.Contracts.Services;

public interface IDeleteLocalItemService
{
    void HandleLocalDelete(string localFilePath, IPlaceholderDeleteHandler placeholderDeleteHandler);
}
