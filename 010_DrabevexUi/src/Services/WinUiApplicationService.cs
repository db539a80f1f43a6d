/*
 * Ends the running WinUI application through the current Application object.
 */
using Drabevex.Contracts.Services;
using Microsoft.UI.Xaml;

namespace Drabevex.Ui.Services;

public class WinUiApplicationService : IWinUiApplicationService
{
    public void ExitCurrentApplication()
    {
        Application.Current.Exit();
    }
}
