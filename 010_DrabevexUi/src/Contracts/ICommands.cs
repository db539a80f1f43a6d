using System.Windows.Input;

namespace Drabevex.Ui.Contracts
{
    // Parameter: CultureInfoKey
    public interface IChangeUiLanguageCommand : ICommand { }

    // Parameter: UiThemeMode
    public interface IChangeUiThemeCommand : ICommand { }

    public interface IDeleteBrowserDataFolderCommand : ICommand { }

    public interface IGenerateReportIdsToRealnameAsCsvCommand : ICommand { }

    // Parameter: UserLoginBasicAuth
    public interface ILoginCommand : ICommand { }

    // Parameter: UserLoginSsoAuth
    public interface ILoginWithSsoCommand : ICommand { }

    // Parameter: UserModel
    public interface ILogoutCommand : ICommand { }

    public interface IMountDriveCommand : ICommand { }

    // Parameter: path below the sync root, '/'-separated
    public interface IOpenFolderBelowSyncRootCommand : ICommand { }

    public interface IOpenLogFilesFolderCommand : ICommand { }

    // Parameter: UserModel
    public interface IRemoveAccountCommand : ICommand { }

    // Parameter: host name
    public interface IResendSmsCommand : ICommand { }

    // Parameter: AppSettingsViewModel
    public interface ISaveAppSettingsCommand : ICommand { }

    public interface IShowAboutCommand : ICommand { }

    // Parameter: the URL or file to open (string or Uri)
    public interface ICallWindowsLauncherCommand : ICommand { }
}
