using System;
using System.Threading.Tasks;
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Services;

public interface IUserInteractionService
{
    /// <summary>
    /// Can only display one dialog at a time.
    /// The dialog is not modal. Once the user clicks on any of the buttons the dialog is closed.
    /// </summary>
    /// <param name="primary">Use the <see cref="DialogResult.Primary"/> to handle the result of your dialog.</param>
    /// <param name="secondary">Use the <see cref="DialogResult.Secondary"/> to handle the result of your dialog.</param>
    /// <param name="tertiary">Use the <see cref="DialogResult.Tertiary"/> to handle the result of your dialog.</param>
    /// <param name="showDangerZone" >If true shows button in a dark red color indicating a destructive action is going to be executed.</param>
    Task<DialogResult> ShowDialog(string content, (string primaryText, Action action) primary, (string secondaryText, Action action)? secondary = null, (string tertiaryText, Action action)? tertiary = null, string? headline = null, string? title = null, bool showDangerZone = false);
    /// <summary>
    /// Synchronous version of the dialog; the caller reads the result instead of passing callbacks.
    /// </summary>
    DialogResult ShowDialog(string content, string primaryText, string? secondaryText = null, string? tertiaryText = null, string? headline = null, string? title = null);

}
