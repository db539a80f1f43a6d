/*
 * Drives each UI command the tray registers, through a TestHost built per test against its own
 * server, with only Windows-facing services doubled. Commands return before their work ends, so
 * results are read from callbacks (Login turns the three login callbacks into one string) or
 * polled with TestHost.Until until the database, server or a substitute shows the effect. Extra
 * doubles go in through Start's configure action, which TestHost applies after its own boundary
 * doubles, so a later registration is the one a single resolve returns. The culture test sits in a
 * collection that runs alone and restores the language in finally.
 */
using System.Globalization;
using System.Net;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Tests.Support;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.ViewModels;
using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;
using NSubstitute;
using NSubstitute.ExceptionExtensions;

namespace Drabevex.Tests.Ui;

/// <summary>
/// Each UI command as the tray registers it (001 UiServiceRegistration on the CLI's full host),
/// against the server stand-in; only the Windows boundary (windows, Explorer, dialogs, drive) is
/// doubled. The commands run async-void, so the tests wait for what they cause.
/// </summary>
public class UiCommandTests
{
    /// <summary>
    /// Bounds each wait on a login outcome: if no callback fires, WaitAsync throws a
    /// TimeoutException after 15 s and the test fails instead of hanging.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

    /// <summary>
    /// Builds the full host and runs the tray's start steps (migrated database, loaded settings,
    /// sync root and temp folder) before any command is executed.
    /// </summary>
    private static async Task<TestHost> Start(Action<IServiceCollection>? configure = null) => await new TestHost(configure: configure).StartAsync();

    /// <summary>Runs the login command and answers with how it ended: "ok", "code" or the error.</summary>
    private static async Task<string> Login(TestHost host, string user, string password, string code = "", LoginValidationType type = LoginValidationType.UserPassword)
    {
        // The first callback to fire decides the answer; TrySetResult ignores any later call
        // instead of throwing. For a second factor the configured types are sorted with Order, so
        // the string does not depend on the order the command reports them in.
        var end = new TaskCompletionSource<string>();
        // Execute returns before the login has ended, so the outcome only arrives through the
        // callbacks below.
        host.Get<ILoginCommand>().Execute(new UserLoginBasicAuth(host.HostName)
        {
            UserName = user,
            Password = password,
            VerificationCode = code,
            SelectedVerificationType = type,
            OnVerificationCodeNeeded = (preferred, configured) => end.TrySetResult($"code:{preferred}:" + string.Join(",", configured!.Order())),
            OnLoginError = result => end.TrySetResult(result.ToString()),
            OnLoginCompletedSuccessfully = () => end.TrySetResult("ok")
        });
        return await end.Task.WaitAsync(Wait);
    }

    private static async Task<UserModel> SignedInUser(TestHost host, string userId)
    {
        UserModel? user = null;
        // Polls the stored users until one with the given user id appears; the assignment inside
        // the condition keeps that user for the return, and user! holds because Until only returns
        // once the condition was true.
        await TestHost.Until(async () => (user = (await host.Get<IDrabevexDbAccessService>().GetAllUsers()).FirstOrDefault(u => u.DrabevexHostKey.UserId == userId)) != null);
        return user!;
    }

    [Fact]
    public async Task LoginSignsInAndLogoutEndsTheSession()
    {
        await using var host = await Start();
        // A rejected password ends in OnLoginError, and the next line checks that it stored no
        // user.
        Assert.Equal("INVALID_CREDENTIALS", await Login(host, "alice", "wrong"));
        Assert.Empty(await host.Get<IDrabevexDbAccessService>().GetAllUsers());
        Assert.Equal("ok", await Login(host, "alice", "alice-pw"));
        var user = await SignedInUser(host, "u1alice");
        Assert.Equal("Alice", user.UserNickName);
        var auth = host.Get<IAuthenticationService>();
        Assert.True(await auth.IsAuthenticated(user.DrabevexHostKey, default));
        var connections = host.Get<IServerAndUserConnectionService>();
        // The connection is taken before logout so the old session can still be sent to the server
        // after the service has dropped it.
        var connection = connections.GetConnection(user.DrabevexHostKey)!;

        host.Get<ILogoutCommand>().Execute(user);

        // Ended on the server too: the old session no longer gets the configuration.
        await TestHost.Until(async () => await host.Get<IRestApiService>().GetConfiguration(connection, default) == null);
        // Once the server rejects the old session, the local connection list must be empty as
        // well.
        Assert.Empty(connections.GetConnections());
    }

    [Fact]
    public async Task SecondFactorCodeCanBeResentBySms()
    {
        await using var host = await Start();
        // Bob's first step ends in OnVerificationCodeNeeded rather than success; the server writes
        // the SMS code to its console, where SmsCode reads the last one.
        Assert.Equal("code:PASSCODE:TOTP,PASSCODE,LOGINCARD", await Login(host, "bob", "bob-pw"));
        var first = host.SmsCode();

        host.Get<IResendSmsCommand>().Execute(host.HostName);

        // SmsCode returns the last match in the console, so it differs from first only once the
        // resent code has been written.
        await TestHost.Until(() => Task.FromResult(host.SmsCode() != first));
        // After the resend the earlier code is refused and only the newest one signs in.
        Assert.Equal("INVALID_CREDENTIALS", await Login(host, "bob", "bob-pw", first, LoginValidationType.PASSCODE));
        Assert.Equal("ok", await Login(host, "bob", "bob-pw", host.SmsCode(), LoginValidationType.PASSCODE));
        // Completed on the first step's connection.
        Assert.True(await host.Get<IAuthenticationService>().IsAuthenticated(new DrabevexHostKey { HostName = host.HostName, UserId = "u2bob" }, default));
    }

    [Fact]
    public async Task LoginWithSsoUsesTheBrowserCookies()
    {
        await using var host = await Start();
        // The sign-in the login view's browser does on the SSO page.
        var cookies = new CookieContainer();
        // Redirects are not followed, so only the SSO login POST is sent; the cookies its response
        // sets are kept in cookies for the command.
        using (var browser = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false }))
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["company"] = "acme", ["username"] = "carol", ["password"] = "carol-pw" });
            await browser.PostAsync($"https://{host.HostName}/sso/login", form);
        }

        var end = new TaskCompletionSource<string>();
        host.Get<ILoginWithSsoCommand>().Execute(new UserLoginSsoAuth(host.HostName)
        {
            SsoUrl = $"https://{host.HostName}/acme",
            Cookies = cookies.GetAllCookies(),
            UserIdForReLogin = null!,
            OnLoginError = result => end.TrySetResult(result.ToString()),
            OnLoginCompletedSuccessfully = () => end.TrySetResult("ok")
        });

        Assert.Equal("ok", await end.Task.WaitAsync(Wait));
        Assert.Equal(host.HostName, (await SignedInUser(host, "u3carol")).DrabevexHostKey.HostName);
    }

    [Fact]
    public async Task LoginThatTimesOutEndsWithAnError()
    {
        // The commands' 15 s timeout, passed at once.
        var tokenSources = Substitute.For<ICancellationTokenSourceFactory>();
        // Only a request for exactly 15 s is replaced by a zero timeout: Create(15 s) gives a
        // source that is already cancelled, while Create(30 s) keeps 30 s.
        tokenSources.Create(Arg.Any<TimeSpan>()).Returns(ci => new CancellationTokenSource(ci.Arg<TimeSpan>() == TimeSpan.FromSeconds(15) ? TimeSpan.Zero : ci.Arg<TimeSpan>()));
        tokenSources.Create().Returns(_ => new CancellationTokenSource());
        await using var host = await Start(services => services.AddSingleton(tokenSources));

        // With the timeout already passed, both the password and the SSO command report
        // "Unexpected".
        Assert.Equal("Unexpected", await Login(host, "alice", "alice-pw"));
        var end = new TaskCompletionSource<string>();
        host.Get<ILoginWithSsoCommand>().Execute(new UserLoginSsoAuth(host.HostName)
        {
            SsoUrl = $"https://{host.HostName}/acme",
            Cookies = [],
            UserIdForReLogin = null!,
            OnLoginError = result => end.TrySetResult(result.ToString()),
            OnLoginCompletedSuccessfully = () => end.TrySetResult("ok")
        });
        Assert.Equal("Unexpected", await end.Task.WaitAsync(Wait));
    }

    [Fact]
    public async Task RemoveAccountAsksAndRemovesTheLocalDataOnConfirm()
    {
        await using var host = await Start();
        await host.LoginAsync("alice", "alice-pw");
        await host.SelectAndSyncAsync("b1");
        Assert.True(Directory.Exists(host.InSyncRoot("Projects")));
        var db = host.Get<IDrabevexDbAccessService>();
        var user = (await db.GetAllUsers()).Single();
        var errorStates = host.Get<ISyncErrorStateService>();
        // Projects belongs to alice's selected box, so removing her account is expected to clear
        // this error state.
        await errorStates.SetItemToErrorState(host.InSyncRoot("Projects"), SyncErrorState.ERROR_UNKNOWN);
        // Another account's box keeps its error.
        await errorStates.SetItemToErrorState(host.InSyncRoot("Bob only"), SyncErrorState.ERROR_UNKNOWN);
        var dialogs = host.Get<IUserInteractionService>();
        // Answers any ShowDialog call by running the action of the argument at index 2, the
        // confirm pair, as a click on confirm would, and then returns Secondary.
        dialogs.ShowDialog(default!, default, default, default, default, default, default).ReturnsForAnyArgs(ci =>
        {
            ci.ArgAt<(string, Action)?>(2)!.Value.Item2();
            return DialogResult.Secondary;
        });

        host.Get<IRemoveAccountCommand>().Execute(user);

        await TestHost.Until(async () => await db.GetUser(user.DrabevexHostKey) == null);
        // Received(1) requires exactly one dialog with the translated message, the cancel and
        // confirm labels and the title.
        await dialogs.Received(1).ShowDialog(TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_MESSAGE.GetL10NString()!,
            Arg.Is<(string, Action)>(p => p.Item1 == TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CANCELBUTTON.GetL10NString()),
            Arg.Is<(string, Action)?>(s => s!.Value.Item1 == TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CONFIRMBUTTON.GetL10NString()),
            null, TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_TITLE.GetL10NString(), null, false);
        Assert.False(Directory.Exists(host.InSyncRoot("Projects")));
        Assert.Empty(await db.GetAllBoxes());
        Assert.Null(await db.GetPlaceholderByRelativePath("Projects"));
        // Only the other account's entry is left among the stored sync states.
        Assert.Equal(["Bob only"], (await db.GetAllItemSyncStates()).Select(s => s.RelativePath));
        Assert.Empty(host.Get<IServerAndUserConnectionService>().GetConnections());
    }

    [Fact]
    public async Task MountDriveRegistersAndConnectsTheSyncRoot()
    {
        await using var host = await Start();
        var syncRoot = host.Get<IStorageProviderSyncRootService>();

        host.Get<IMountDriveCommand>().Execute(null);

        // The command works asynchronously, so the test waits until ConnectDrive appears among the
        // received calls and then requires that RegisterDrive was called once.
        await TestHost.Until(() => Task.FromResult(syncRoot.ReceivedCalls().Any(c => c.GetMethodInfo().Name == nameof(IStorageProviderSyncRootService.ConnectDrive))));
        syncRoot.Received(1).RegisterDrive();
    }

    [Fact]
    public async Task SaveSettingsStoresTheEnteredValues()
    {
        await using var host = await Start();
        var settings = host.Get<IAppSettingsService>();
        // 5 is the interval before any save, so the 17 set below shows a real change.
        Assert.Equal(5, settings.AutoSyncIntervalInMinutes);
        // The language the view shows as chosen (choosing one switches the process-wide language).
        settings.UiLanguage = CultureInfoKey.DE;
        // The setters below only change the view model; the settings service takes the values when
        // SaveCommand runs.
        var vm = host.Get<AppSettingsViewModel>();
        vm.SelectedTheme = vm.Themes.Single(t => t.Mode == UiThemeMode.Dark);
        vm.AutoDeleteBrowserCache = false;
        vm.AutoSyncIntervalInMinutes = 17;
        vm.AutoDownloadKeepAlwaysFiles = false;
        vm.CurrentBoxSelectionBehaviourValue = BoxSelectionBehaviour.NoneSelected;
        vm.ProxyAddress = "proxy.local";
        vm.ProxyPortValue = 3128;

        vm.SaveCommand.Execute(vm);

        // Tuples compare element by element, so one assert covers all eight values, with the proxy
        // read through null-conditional access in case no proxy settings exist.
        var saved = (UiThemeMode.Dark, CultureInfoKey.DE, false, 17, false, BoxSelectionBehaviour.NoneSelected, "proxy.local", (int?)3128);
        var current = () => (settings.UiThemeMode, settings.UiLanguage, settings.AutoDeleteBrowserCache, settings.AutoSyncIntervalInMinutes,
            settings.AutoDownloadKeepAlwaysFiles, settings.BoxSelectionBehaviour, settings.WebProxySettings?.ProxyAddress, settings.WebProxySettings?.ProxyPort);
        Assert.Equal(saved, current());
        // Saved to the database: loading the settings again brings the values back.
        await TestHost.Until(async () =>
        {
            (settings.UiThemeMode, settings.AutoSyncIntervalInMinutes, settings.WebProxySettings) = (UiThemeMode.Light, 1, null!);
            // Theme, interval and proxy were just reset, so the comparison only passes when
            // loading brings the stored values back; polling leaves time for the save to reach the
            // database.
            await host.Get<IAppSettingsPersistenceService>().LoadAppSettings();
            return current() == saved;
        });
    }

    [Fact]
    public async Task ChangeThemeIsStoredAndAppliedToTheOpenWindows()
    {
        var window = Substitute.For<IAboutView>();
        // AddTransient returns the same substitute for every resolve, so the window the About
        // command opens is the one checked here.
        await using var host = await Start(services => services.AddTransient(_ => window));
        host.Get<IShowAboutCommand>().Execute(null);
        window.Received(1).Activate();

        // The About window is already open, so applying the theme has to call SetTheme on it once.
        host.Get<IChangeUiThemeCommand>().Execute(UiThemeMode.Dark);

        Assert.Equal(UiThemeMode.Dark, host.Get<IAppSettingsService>().UiThemeMode);
        window.Received(1).SetTheme(UiThemeMode.Dark);
    }

    [Fact]
    public async Task OpenFolderBelowSyncRootFallsBackToTheRoot()
    {
        await using var host = await Start();
        var explorer = host.Get<IOpenWindowsExplorerService>();
        var folder = host.InSyncRoot("Projects", "Contracts");
        // Only the "Gone" path throws FileNotFoundException, and the command is expected to open
        // the sync root instead; "Projects/Contracts" is expected to open the joined path.
        explorer.OpenFolderWithPath(host.InSyncRoot("Gone")).Throws(new FileNotFoundException());

        host.Get<IOpenFolderBelowSyncRootCommand>().Execute("Projects/Contracts");
        host.Get<IOpenFolderBelowSyncRootCommand>().Execute("Gone");

        await explorer.Received(1).OpenFolderWithPath(folder);
        await explorer.Received(1).OpenFolderWithPath(host.SyncRoot);
    }

    [Fact]
    public async Task OpenLogFolderOpensTheLogFileFolder()
    {
        await using var host = await Start();

        host.Get<IOpenLogFilesFolderCommand>().Execute(null);

        await host.Get<IOpenWindowsExplorerService>().Received(1).OpenFolderWithPath(host.Get<IAppSettingsService>().LogFileFolder);
    }

    [Fact]
    public async Task DeleteBrowserDataEmptiesTheBrowserFolder()
    {
        await using var host = await Start();
        var folder = host.Get<IAppSettingsService>().BrowserDataFolder;
        // A nested profile folder and file make the check below cover content below the top level.
        Directory.CreateDirectory(Path.Join(folder, "Default"));
        await File.WriteAllTextAsync(Path.Join(folder, "Default", "Cookies"), "session");

        host.Get<IDeleteBrowserDataFolderCommand>().Execute(null);

        // EnumerateFileSystemEntries throws DirectoryNotFoundException on a missing folder, so the
        // folder itself must remain while being empty.
        Assert.Empty(Directory.EnumerateFileSystemEntries(folder));
    }
}

/// <summary>
/// With parallelization disabled, tests in this collection (here and TrayStartTests) run apart from
/// all other tests, since they change CultureInfo.CurrentUICulture.
/// </summary>
[CollectionDefinition(nameof(UiCultureTests), DisableParallelization = true)]
public class UiCultureCollection;

/// <summary>Changes the process-wide UI language, so it runs alone.</summary>
[Collection(nameof(UiCultureTests))]
public class UiCultureTests
{
    [Fact]
    public async Task ChangeLanguageSwitchesTheTexts()
    {
        var before = CultureInfo.CurrentUICulture;
        await using var host = await new TestHost().StartAsync();
        try
        {
            // The command sets the process's UI culture and the localized texts; the two asserts
            // check both.
            host.Get<IChangeUiLanguageCommand>().Execute(CultureInfoKey.DE);

            Assert.Equal("de", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            Assert.Equal("Beenden", TranslationKeysAsEnum.SYSTRAYMENU_EXIT.GetL10NString());
        }
        finally
        {
            // Restoring the earlier culture and resetting the resource manager in finally keeps
            // the language of later tests unchanged even when an assert fails.
            CultureInfo.CurrentUICulture = before;
            LocalizationResourceManager.SetCulture(null!, false);
        }
    }
}
