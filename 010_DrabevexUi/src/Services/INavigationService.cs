/*
 * Opens, finds, closes and sets the theme of the app's windows, which are addressed by their
 * IWindow type.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Ui.Views;

namespace Drabevex.Ui.Services;

public interface INavigationService
{
    void ShowWindow<T>() where T : IWindow;
    T? GetWindow<T>() where T : IWindow;
    void CloseWindow<T>() where T : IWindow;
    void CloseAllActiveWindows();
    void SetUiThemeForAllActiveWindows(UiThemeMode themeMode);
}
