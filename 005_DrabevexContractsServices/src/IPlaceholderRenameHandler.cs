/*
 * Lets a rename handler either carry out a pending placeholder rename or block it.
 */
namespace Drabevex.Contracts.Services;

public interface IPlaceholderRenameHandler
{
    void ExecuteRename();
    void BlockRename();
}
