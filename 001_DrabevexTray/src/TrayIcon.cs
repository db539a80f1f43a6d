/*
 * Keeps a notification-area icon whose image follows the app state, and turns mouse events on it
 * into actions. Left clicks go to a single-or-double-click service: a single click shows the
 * overview and a double click opens the drive in Explorer. A right click reads all users from the
 * database and builds a new popup menu from them. Menu items resolve their command or service from
 * the provider only when clicked. The window actions come in as delegates, and Dispose removes the
 * icon.
 */
using System.Drawing;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using H.NotifyIcon.Core;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Tray;

/// <summary>
/// The icon in the notification area and its menu. The menu is built anew on each right click, so
/// it always lists the stored accounts; each item runs the command or service that exists for it.
/// </summary>
internal sealed class TrayIcon : IDisposable
{
    /// <summary>
    /// Services are resolved through Get at the time of use, not held by this class.
    /// </summary>
    private readonly IServiceProvider _services;
    /// <summary>
    /// These three delegates are supplied by the caller. The single click and the menu items only
    /// invoke them.
    /// </summary>
    private readonly Action _showMainWindow;
    private readonly Action _hideMainWindow;
    private readonly Action _showAppSettingsWindow;
    /// <summary>
    /// This is the library's icon, named in full because it shares its name with this class.
    /// </summary>
    private readonly H.NotifyIcon.Core.TrayIcon _trayIcon;
    private readonly ISingleOrDoubleClickService _singleOrDoubleClickService;

    internal TrayIcon(IServiceProvider services, Action showMainWindow, Action hideMainWindow, Action showAppSettingsWindow)
    {
        _services = services;
        _showMainWindow = showMainWindow;
        _hideMainWindow = hideMainWindow;
        _showAppSettingsWindow = showAppSettingsWindow;

        // The appVersion replacement is added before any text is fetched here, so localized
        // strings that ask for it get the version of this assembly.
        var version = services.GetRequiredService<IAssemblyService>().GetAppVersion(typeof(TrayIcon).Assembly).ToString();
        LocalizationResourceManager.ExtendDefaultReplacements(new Dictionary<string, string> { { "appVersion", version } });

        // The image is set from the current state before Create, and the AppStateChanged handler
        // replaces it on each later change.
        _trayIcon = new H.NotifyIcon.Core.TrayIcon { ToolTip = LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.TRAYICON_TOOLTIP) };
        var appStateService = services.GetRequiredService<IAppStateService>();
        SetIcon(appStateService.GetAppState());
        appStateService.AppStateChanged += (_, _) => SetIcon(appStateService.GetAppState());
        _trayIcon.Create();

        // One click shows the overview, a double click opens the drive in Explorer.
        _singleOrDoubleClickService = services.GetRequiredService<ISingleOrDoubleClickService>();
        // The service raises one of these two events once it has decided how to read the clicks
        // passed to HandleClick.
        _singleOrDoubleClickService.SingleClick += (_, _) => _showMainWindow();
        _singleOrDoubleClickService.DoubleClick += (_, _) => Get<IOpenWindowsExplorerService>().OpenDrabevexDriveInExplorer();
        _trayIcon.MessageWindow.MouseEventReceived += OnMouseEventReceived;
    }

    /// <summary>
    /// Get resolves a new lookup on every call; GetRequiredService throws when T is not registered.
    /// </summary>
    private T Get<T>() where T : notnull => _services.GetRequiredService<T>();

    private void SetIcon(AppState appState)
    {
        // Each call loads the icon file that the image service returns for the state and hands its
        // handle to the library.
        _trayIcon.UpdateIcon(new Icon(Get<IImageService>().GetPathToTrayIcon(appState)).Handle);
    }

    /// <summary>
    /// This is async void because it is an event handler: a right click waits for the database
    /// before it can show the menu.
    /// </summary>
    private async void OnMouseEventReceived(object? sender, MessageWindow.MouseEventReceivedEventArgs e)
    {
        // The second click of a double click comes as IconLeftDoubleClick, with no mouse-up of its own.
        if (e.MouseEvent is MouseEvent.IconLeftMouseUp or MouseEvent.IconLeftDoubleClick)
        {
            // Both left-click kinds are passed on, and the click service decides whether they make
            // a single or a double click.
            _singleOrDoubleClickService.HandleClick();
        }
        else if (e.MouseEvent == MouseEvent.IconRightMouseUp)
        {
            // The users are read on each right click, so accounts added or removed since the last
            // menu appear at once.
            var menu = CreateMenu(await Get<IDrabevexDbAccessService>().GetAllUsers());
            // The menu opens at the point reported with the mouse event, owned by the icon's
            // message window.
            menu.Show(_trayIcon.WindowHandle, e.Point.X, e.Point.Y);
        }
    }

    /// <summary>
    /// The string is looked up at call time, so a menu built after a language change shows the new
    /// texts.
    /// </summary>
    private static string Text(TranslationKeysAsEnum key) => LocalizationResourceManager.GetL10NString(key);

    /// <summary>
    /// The wrapper drops the menu's sender and event arguments and runs the action.
    /// </summary>
    private static PopupMenuItem Item(TranslationKeysAsEnum key, Action action) => new(Text(key), (_, _) => action());

    private PopupMenu CreateMenu(IEnumerable<UserModel> users)
    {
        // The accounts submenu holds one submenu per stored user and then the login item; with no
        // users it holds only the login item.
        var accounts = new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_ACCOUNTS));
        foreach (var user in users)
        {
            // Each foreach iteration has its own user variable, so the three actions here act on
            // that user when clicked later.
            accounts.Items.Add(new PopupSubMenu(user.UserNickName)
            {
                Items =
                {
                    Item(TranslationKeysAsEnum.SYSTRAYMENU_ADDREMOVEBOXES, () => Get<IShowBoxSelectionViewService>().ShowBoxSelection(user.DrabevexHostKey)),
                    Item(TranslationKeysAsEnum.SYSTRAYMENU_SHOWLOGOUTWINDOW, () => Get<ILogoutCommand>().Execute(user)),
                    Item(TranslationKeysAsEnum.SYSTRAYMENU_REMOVEUSERACCOUNT, () => Get<IRemoveAccountCommand>().Execute(user)),
                }
            });
        }

        accounts.Items.Add(Item(TranslationKeysAsEnum.SYSTRAYMENU_SHOWLOGINWINDOW, () => Get<ILoginService>().ShowLoginView(null!)));

        return new PopupMenu
        {
            Items =
            {
                Item(TranslationKeysAsEnum.SYSTRAYMENU_SHOWMAINWINDOW, _showMainWindow),
                Item(TranslationKeysAsEnum.SYSTRAYMENU_HIDEMAINWINDOW, _hideMainWindow),
                new PopupMenuSeparator(),
                accounts,
                new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_TITLE))
                {
                    Items =
                    {
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_MOUNT, () => Get<IMountDriveCommand>().Execute(null)),
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_UNMOUNT, () => Get<IMountDriveService>().UnmountDrive()),
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_REGISTER, () => Get<IStorageProviderSyncRootService>().RegisterDrive()),
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_DRIVE_UNREGISTER, () => Get<IStorageProviderSyncRootService>().UnregisterDrive()),
                    }
                },
                new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_SYNC))
                {
                    Items =
                    {
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_SYNC_STARTSYNC, () => Get<ISyncService>().SyncForAllActiveSessions()),
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_SYNC_CANCELSYNC, () => Get<ISyncService>().CancelSync()),
                    }
                },
                new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_REPORTS))
                {
                    Items = { Item(TranslationKeysAsEnum.SYSTRAYMENU_REPORT_TREE_IDS_AS_CSV, () => Get<IGenerateReportIdsToRealnameAsCsvCommand>().Execute(null)) }
                },
                new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS))
                {
                    Items =
                    {
                        Item(TranslationKeysAsEnum.SYSTRAYMENU_SHOWAPPSETTINGSWINDOW, _showAppSettingsWindow),
                        new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES))
                        {
                            Items =
                            {
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_DE, CultureInfoKey.DE),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_EN, CultureInfoKey.EN),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_FR, CultureInfoKey.FR),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_IT, CultureInfoKey.IT),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_DEV, CultureInfoKey.ShowDevEnglish),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_KEY, CultureInfoKey.ShowKey),
                                Language(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_LANGUAGES_FOLLOWSYSTEM, CultureInfoKey.FollowSystem),
                            }
                        },
                        new PopupSubMenu(Text(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES))
                        {
                            Items =
                            {
                                Theme(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_LIGHT, UiThemeMode.Light),
                                Theme(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_DARK, UiThemeMode.Dark),
                                Theme(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_HIGHCONTRAST, UiThemeMode.HighContrast),
                                Theme(TranslationKeysAsEnum.SYSTRAYMENU_SETTINGS_THEMES_FOLLOWSYSTEM, UiThemeMode.FollowSystem),
                            }
                        },
                    }
                },
                Item(TranslationKeysAsEnum.SYSTRAYMENU_ABOUT, () => Get<IShowAboutCommand>().Execute(null)),
                new PopupMenuSeparator(),
                Item(TranslationKeysAsEnum.SYSTRAYMENU_EXIT, ConfirmExit),
            }
        };
    }

    /// <summary>
    /// Checked is set when the menu is built, for example only the FR item when the stored
    /// UiLanguage is FR.
    /// </summary>
    private PopupMenuItem Language(TranslationKeysAsEnum key, CultureInfoKey cultureInfoKey)
    {
        var item = Item(key, () => Get<IChangeUiLanguageCommand>().Execute(cultureInfoKey));
        item.Checked = Get<IAppSettingsService>().UiLanguage == cultureInfoKey;
        return item;
    }

    /// <summary>
    /// As with languages, only the item equal to the stored UiThemeMode is checked.
    /// </summary>
    private PopupMenuItem Theme(TranslationKeysAsEnum key, UiThemeMode uiThemeMode)
    {
        var item = Item(key, () => Get<IChangeUiThemeCommand>().Execute(uiThemeMode));
        item.Checked = Get<IAppSettingsService>().UiThemeMode == uiThemeMode;
        return item;
    }

    /// <summary>
    /// Exit goes through a confirmation dialog: the confirm button calls ExitApplication and the
    /// cancel button does nothing.
    /// </summary>
    private async void ConfirmExit()
    {
        var applicationService = Get<IApplicationService>();
        await Get<IUserInteractionService>().ShowDialog(
            Text(TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_MESSAGE),
            (Text(TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_CONFIRMBUTTON), applicationService.ExitApplication),
            (Text(TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_CANCELBUTTON), () => { }),
            title: Text(TranslationKeysAsEnum.EXITAPP_CONFIRMATIONDIALOG_TITLE));
    }

    /// <summary>
    /// App calls this from BeforeExitApplication, which removes the icon from the notification
    /// area.
    /// </summary>
    public void Dispose()
    {
        _trayIcon.Dispose();
    }
}
