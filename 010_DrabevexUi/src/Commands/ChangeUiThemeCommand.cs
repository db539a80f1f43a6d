/*
 * Stores the chosen theme mode in the app settings and then applies it to every active window
 * through the navigation service. Exceptions from either step are logged and not rethrown.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Drabevex.Ui.Commands
{
    public class ChangeUiThemeCommand : DelegateCommand<UiThemeMode>, IChangeUiThemeCommand
    {
        public ChangeUiThemeCommand(ILogger logger, INavigationService navigationService, IAppSettingsService appSettingsService)
            : base((UiThemeMode uiTheme) =>
                   {
                       try
                       {
                           logger.LogInfoWithScope($"Changing ui theme to {uiTheme} ...");
                           // The setting is written before the windows are updated, so it keeps
                           // the new value even if applying it to the windows throws.
                           appSettingsService.UiThemeMode = uiTheme;
                           navigationService.SetUiThemeForAllActiveWindows(uiTheme);
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Error during changing to ui theme.");
                       }
                   })
        { }
    }
}
