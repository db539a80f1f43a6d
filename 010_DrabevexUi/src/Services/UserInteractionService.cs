/*
 * Shows the shared dialog window with up to three buttons and reports which one closed it, either
 * as a task or by blocking. Both overloads get the single IDialogView instance through the
 * navigation service and set an optional title. They then configure the view model with texts,
 * actions and headline, and log the setup and the result. Content and headline appear in logs only
 * in the form ToMaskedString(true) returns.
 */
using System.Runtime.Versioning;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Utilities;
using Drabevex.Ui.Views;
using Drabevex.Utilities.Extensions;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Microsoft.Windows.ApplicationModel.Resources;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Services;

[SupportedOSPlatform("windows10.0.19041.0")]
public class UserInteractionService : IUserInteractionService
{
    private readonly INavigationService _navigationService;
    private readonly ILogger _loggerService;

    public UserInteractionService(INavigationService navigationService, ILogger loggerService)
    {
        _navigationService = navigationService;
        _loggerService = loggerService;
    }

    /// <summary>
    /// The task comes straight from WaitForResultasync. The result is logged a second time from the
    /// dialog's Closed event. Returns DialogResult.None when no dialog window is available.
    /// </summary>
    public Task<DialogResult> ShowDialog(
        string content, (string primaryText, Action action) primary, (string secondaryText, Action action)? secondary = null,
        (string tertiaryText, Action action)? tertiary = null, string? headline = null, string? title = null, bool showDangerZone = false)
    {
        _navigationService.ShowWindow<IDialogView>();
        var dialog = _navigationService.GetWindow<IDialogView>();
        if (dialog == null)
            return Task.FromResult(DialogResult.None);

        // A null title leaves the current title alone. That matters because a dialog that is still
        // open is reused, not recreated.
        if (title != null)
        {
            dialog.Title = title;
        }

        // The same log key is used for the setup entry and the Closed entry, so the two lines can
        // be matched.
        var logKey = $"'{dialog.GetType().Name}' ASYNC with '{content.ToMaskedString(true)}' below '{(string.IsNullOrEmpty(headline) ?"No Headline" : headline!.ToMaskedString(true) )}'";
        dialog.ViewModel.Configure(content, primary, secondary, tertiary, headline, showDangerZone);
        _loggerService.LogInformation("{Key} was configured, with [{Actions}] actions",
            logKey, $"P: {dialog.ViewModel.PrimaryButtonText}, S: {dialog.ViewModel.SecondaryButtonText}, T: {dialog.ViewModel.TertiaryButtonText}");

        var result = dialog.WaitForResultasync();
        dialog.Closed += (sender, args) => _loggerService.LogInformation("{Key} was left with '{DialogResult}'", logKey, result.Result);

        return result;
    }

    public DialogResult ShowDialog(string content, string primaryText, string? secondaryText = null, string? tertiaryText = null, string? headline = null, string? title = null)
    {
        // Every button in this overload gets the same no-op action. Only the returned DialogResult
        // tells which button was pressed.
        void EmptyAction() { }

        _navigationService.ShowWindow<IDialogView>();
        var dialog = _navigationService.GetWindow<IDialogView>();
        if (dialog == null)
            return DialogResult.None;

        if (title != null)
        {
            dialog.Title = title;
        }

        var logKey = $"'{dialog.GetType().Name}' SYNCHRON with '{content.ToMaskedString(true)}' below '{(string.IsNullOrEmpty(headline) ? "No Headline" : headline!.ToMaskedString(true))}'";
        // Null or empty secondary and tertiary texts are passed as null tuples, not as buttons
        // with empty text. showDangerZone keeps its default.
        dialog.ViewModel.Configure(content, (primaryText, EmptyAction), !string.IsNullOrEmpty(secondaryText) ? (secondaryText, EmptyAction) : null, !string.IsNullOrEmpty(tertiaryText) ? (tertiaryText, EmptyAction) : null, headline);
        _loggerService.LogInformation("{Key} was configured, with [{Actions}] actions",
            logKey, $"P: {dialog.ViewModel.PrimaryButtonText}, S: {dialog.ViewModel.SecondaryButtonText}, T: {dialog.ViewModel.TertiaryButtonText}");

        // Blocks until a button closes the dialog, so it must not be called on the UI thread.
        var result = dialog.WaitForResultasync().GetAwaiter().GetResult();
        _loggerService.LogInformation("{Key} was left with '{DialogResult}'", logKey, result);
        return result;
    }
}
