/*
 * Lets a delete handler either carry out a pending placeholder delete or block it.
 */
namespace Drabevex.Contracts.Services;

public interface IPlaceholderDeleteHandler
{
    void ExecuteDelete();
    void BlockDelete();
}
