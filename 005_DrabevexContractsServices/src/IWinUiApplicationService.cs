/*
 * Declares a single call that exits the current application, with no arguments and no result.
 */
namespace Drabevex.Contracts.Services;

public interface IWinUiApplicationService
{
    void ExitCurrentApplication();
}
