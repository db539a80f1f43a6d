using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml;
using Windows.Foundation;

namespace Drabevex.Ui.Views;

/// <summary>
/// A window that the navigation service creates from DI, keeps once per type and closes.
/// </summary>
public interface IWindow
{
    event TypedEventHandler<object, WindowEventArgs> Closed;
    void Activate();
    void Close();
    void SetIcon(string iconName);
    void SetTheme(UiThemeMode currentUiTheme);
    void MoveAndResizeWithViewDefaults();
}

public interface ILoginView : IWindow
{
    LoginViewModel ViewModel { get; }
    void SetExistingUser(UserModel? user);
}

public interface ISelectBoxesView : IWindow
{
    SelectBoxesViewModel ViewModel { get; }
}

public interface IDialogView : IWindow
{
    DialogViewModel ViewModel { get; }
    string Title { get; set; }
    /// <summary>
    /// Completes with the pressed button once the dialog closes; None when it is closed otherwise.
    /// </summary>
    Task<DialogResult> WaitForResultasync();
}

public interface IAboutView : IWindow
{
    AboutViewModel ViewModel { get; }
}

public interface IAppActivitiesView : IWindow
{
    AppActivitiesViewModel ViewModel { get; }
}

public interface IAppSettingsView : IWindow
{
    AppSettingsViewModel ViewModel { get; }
}

public interface ISyncOverviewView : IWindow
{
    SyncOverviewViewModel ViewModel { get; }
}
