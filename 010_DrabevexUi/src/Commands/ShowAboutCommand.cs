/*
 * Opens the about window through the navigation service after logging the request. Any exception
 * thrown while showing it is logged rather than escaping the command.
 */
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Services;
using Drabevex.Ui.Views;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands;

public class ShowAboutCommand : DelegateCommand, IShowAboutCommand
{
    public ShowAboutCommand(ILogger logger,
                            INavigationService navigationService) : base(() =>
    {
        try
        {
            logger.LogInfoWithScope("Showing about ...");
            navigationService.ShowWindow<IAboutView>();
        }
        catch (Exception ex)
        {
            logger.LogExceptionWithScope(ex, "Error during showing about.");
        }
    })
    {
    }
}
