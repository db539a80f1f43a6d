using System.Globalization;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Tests.Support;
using Drabevex.Tests.Ui;
using Drabevex.Tray;
using Drabevex.Tray.DI;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NSubstitute;

namespace Drabevex.Tests.Tray;

/// <summary>
/// The tray's three hosts as 001 HostFactory builds them. The Full host (TestHost: only the Windows
/// boundary doubled) gives every service interface of the contracts (005, 013) that the program
/// takes from it, every UI command and service of 010 and every view model; the views are XAML
/// pages and do not compile here.
/// </summary>
public class TrayHostTests
{
    // Made per call by their users (with new or through a factory), never taken from the host.
    private static readonly Type[] MadePerCall =
    [
        typeof(IApiRequestHandler), typeof(IClientWebSocketWrapper), typeof(IFileInfoWrapper), typeof(IFileTrafficQueue<>),
        typeof(IHttpClientWrapper), typeof(IPeriodicSyncTimerWrapper), typeof(IPlaceholderDeleteHandler), typeof(IPlaceholderHydrationHandler),
        typeof(IPlaceholderRenameHandler), typeof(ISingleOrDoubleClickHandler), typeof(IStandardWriteService), typeof(ITimerWrapper),
        typeof(ITransferDataWrapper), typeof(IUpdateClientWrapper)
    ];

    private static IEnumerable<Type> FullHostTypes() =>
        typeof(IBrandingService).Assembly.GetExportedTypes()
            .Where(t => t.IsInterface && !t.Namespace!.EndsWith(".Models") && !MadePerCall.Contains(t))
            .Concat(typeof(ILoginCommand).Assembly.GetExportedTypes().Where(t =>
                t.IsInterface && t.Namespace is "Drabevex.Ui.Contracts" or "Drabevex.Ui.Services"
                || t.Namespace == "Drabevex.Ui.ViewModels" && t.Name.EndsWith("ViewModel") && !t.IsAbstract))
            .Append(typeof(ILogger));

    [Fact]
    public async Task EachHostGivesWhatItsJobsUse()
    {
        // Its click timer is a WinUI DispatcherQueueTimer, so it belongs to the Windows boundary here.
        await using var full = new TestHost(configure: services => services.AddSingleton(Substitute.For<ISingleOrDoubleClickService>()));
        using var minimal = HostFactory.CreateHost(HostConfigurationType.Minimal);
        using var splashScreen = HostFactory.CreateHost(HostConfigurationType.SplashScreen);
        Type[] minimalTypes = [typeof(ILogger), typeof(IBrandingService)];

        var failures = new List<string>();
        foreach (var (name, services, types) in new[]
                 {
                     ("Minimal", minimal.Services, minimalTypes),
                     ("SplashScreen", splashScreen.Services, [.. minimalTypes, typeof(SplashScreenViewModel)]),
                     ("Full", full.Host.Services, FullHostTypes().ToArray())
                 })
            foreach (var type in types)
                try { services.GetRequiredService(type); }
                catch (Exception e) { failures.Add($"{name} host, {type.Name}: {e.Message}"); }

        Assert.Empty(failures);
    }
}

/// <summary>The tray's start applies the stored UI language; it changes the process-wide language, so it runs alone.</summary>
[Collection(nameof(UiCultureTests))]
public class TrayStartTests
{
    [Fact]
    public async Task TheStoredUiLanguageIsAppliedAtTheStart()
    {
        var before = CultureInfo.CurrentUICulture;
        await using var host = await new TestHost().StartAsync();
        try
        {
            var settings = host.Get<IAppSettingsService>();
            settings.UiLanguage = CultureInfoKey.DE;
            await host.Get<IAppSettingsPersistenceService>().SaveAppSettings();
            settings.UiLanguage = CultureInfoKey.FollowSystem;

            await App.LoadSettingsAndUiLanguage(host.Host.Services, "Default");

            Assert.Equal("Beenden", TranslationKeysAsEnum.SYSTRAYMENU_EXIT.GetL10NString());
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
            LocalizationResourceManager.SetCulture(null!, false);
        }
    }
}
