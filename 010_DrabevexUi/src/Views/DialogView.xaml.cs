/*
 * A button click records its result in the view model, runs the button's optional action and
 * closes the window. The Closed handler then completes the result task with whatever the view
 * model holds. Callers await WaitForResultasync to learn which button ended the dialog.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

/// <summary>
/// The non-modal message window of the user interaction service. A button runs its action, sets
/// the result and closes the window; closing it otherwise leaves the result None.
/// </summary>
[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class DialogView : BaseWindow, IDialogView
{
    /// <summary>
    /// Completed only from the Closed handler; its task is the one WaitForResultasync returns.
    /// </summary>
    private readonly TaskCompletionSource<DialogResult> _resultSource = new();

    public DialogViewModel ViewModel { get; }

    /// <summary>
    /// The base gets no title key; this dialog exposes Title through IDialogView instead.
    /// </summary>
    public DialogView(
        DialogViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, null, 480, 320)
    {
        InitializeComponent();

        BaseMainContainer = MainContainer;

        ViewModel = viewModel;
        MainContainer.DataContext = ViewModel;

        StartPosition = WindowPosition.Center;

        // TrySetResult ignores a second completion, so a repeated close cannot throw.
        Closed += (sender, args) => _resultSource.TrySetResult(ViewModel.DialogResult);
    }

    public Task<DialogResult> WaitForResultasync() => _resultSource.Task;

    private void PrimaryButton_Click(object sender, RoutedEventArgs e) => Finish(DialogResult.Primary, ViewModel.PrimaryAction);

    private void SecondaryButton_Click(object sender, RoutedEventArgs e) => Finish(DialogResult.Secondary, ViewModel.SecondaryAction);

    private void TertiaryButton_Click(object sender, RoutedEventArgs e) => Finish(DialogResult.Tertiary, ViewModel.TertiaryAction);

    private void Finish(DialogResult result, Action? action)
    {
        // The result is set before Close so the Closed handler reports this button. The action
        // also runs before Close, so an action that throws leaves the window open.
        ViewModel.DialogResult = result;
        action?.Invoke();
        this.Close();
    }
}
