/*
 * Keeps at most one window per view type and sends showing, lookup, closing and theming through
 * that registry. ShowWindow resolves a missing window from the dependency-injection container and
 * registers it with icon, current theme and default size. It then activates the window and brings
 * it to the front. Each registered window removes itself when its Closed event fires. So
 * CloseWindow only asks the window to close, and the entry goes away through that handler.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Extensions;
using Drabevex.Ui.Views;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Services;

public class NavigationService : INavigationService
{
    private readonly ILogger _logger;
    private readonly IServiceProvider _serviceProvider;
    private readonly IAppSettingsService _appSettingsService;

    /// <summary>
    /// Keyed by the requested type T, not the window's concrete class. GetWindow&lt;T&gt; and
    /// RemoveWindow&lt;T&gt; only find an entry under the same T that ShowWindow&lt;T&gt; used.
    /// </summary>
    private readonly Dictionary<Type, IWindow> _uiWindows;

    // Uses Dependency-Injection for window creation. That said a IWindow service can be injected anywhere and creates the associated view
    public NavigationService(ILogger logger, IServiceProvider serviceProvider, IAppSettingsService appSettingsService)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
        _appSettingsService = appSettingsService;
        _uiWindows = new Dictionary<Type, IWindow>();
    }

    /// <summary>
    /// A window that is already registered is reused: it is reactivated, not created again.
    /// </summary>
    public void ShowWindow<T>() where T : IWindow
    {
        var viewType = typeof(T);

        if (!_uiWindows.ContainsKey(viewType))
            CreateNewWindow<T>(viewType);

        var view = _uiWindows[viewType];
        _logger.LogInfoWithScope($"Show window '{viewType.Name}'");
        view.Activate();
        // Null means success; a message is logged as a warning and the method carries on.
        var errorMsg = view.BringToForeground();
        if (errorMsg != null)
            _logger.LogWarningWithScope($"Bring window '{viewType.Name}' to front failed: {errorMsg}");
    }

    /// <summary>
    /// Returns null for a type that is not open, which is why callers call ShowWindow first.
    /// </summary>
    public T? GetWindow<T>() where T : IWindow
    {
        var viewType = typeof(T);
        if (!_uiWindows.ContainsKey(viewType))
            return default;

        return (T)_uiWindows[viewType];
    }

    public void CloseWindow<T>() where T : IWindow
    {
        var viewType = typeof(T);

        if (_uiWindows.ContainsKey(viewType))
        {
            _logger.LogInfoWithScope($"Close window '{viewType.Name}'");
            _uiWindows[viewType].Close();
        }
    }

    public void CloseAllActiveWindows()
    {
        // ToList takes a snapshot because each Close raises Closed. Its handler removes the window
        // from _uiWindows, which would otherwise change the dictionary while it is being
        // enumerated.
        foreach (var window in _uiWindows.Values.ToList())
        {
            window.Close();
            _logger.LogInfoWithScope($"Close window '{window.GetType().Name}'");
        }
    }

    public void SetUiThemeForAllActiveWindows(UiThemeMode themeMode)
    {
        foreach (var window in _uiWindows.Values)
        {
            _logger.LogInfoWithScope($"Set ui theme '{themeMode}' for window '{window.GetType().Name}'");
            window.SetTheme(themeMode);
        }
    }

    /// <summary>
    /// Completes when the container's Loaded event fires, or at once if the content already has a
    /// XamlRoot. TrySetResult makes the second completion harmless.
    /// </summary>
    private static async Task WindowContentLoaded(BaseWindow window, TaskCompletionSource<bool> _windowLoadedTcs)
    {
        window.BaseMainContainer.Loaded += (s, arg) =>
        {
            _windowLoadedTcs.TrySetResult(true);
        };

        if (window.Content.XamlRoot != null)
        {
            _windowLoadedTcs.TrySetResult(true);
        }
        await _windowLoadedTcs.Task;
    }

    private void CreateNewWindow<T>(Type type) where T : IWindow
    {
        // A null from the container, or a service that is not an IWindow, becomes a
        // NullReferenceException.
        var new_window = _serviceProvider.GetService(typeof(T)) as IWindow ?? throw new NullReferenceException();
        InitializeWindow<T>(type, new_window);
    }

    private void InitializeWindow<T>(Type type, IWindow new_window) where T : IWindow
    {
        // Add throws on a duplicate key; ShowWindow only gets here after ContainsKey returned
        // false.
        _uiWindows.Add(type, new_window);

        new_window.Closed += (o, e) => RemoveWindow<T>();

        _logger.LogInfoWithScope($"Added window '{type.Name}' to active window list");

        new_window.SetIcon("AppIcon.ico");
        new_window.SetTheme(_appSettingsService.UiThemeMode);
        new_window.MoveAndResizeWithViewDefaults();
    }

    private void RemoveWindow<T>() where T : IWindow
    {
        var viewType = typeof(T);

        if (_uiWindows.ContainsKey(viewType))
        {   // Is called when window is closed (Destroy of HWND). IWindow will not be cleared immediatly after. Triggered method needs to finish first
            _logger.LogInfoWithScope($"Remove window '{viewType.Name}' of active window list");
            _uiWindows.Remove(viewType);
        }
    }
}
