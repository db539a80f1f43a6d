/*
 * Starts the command-line app. It removes an optional --benchmark flag, then picks a minimal or a
 * full dependency-injection host based on the remaining arguments. It builds that host into the
 * static DiContainer and passes the arguments to App.Run, whose result becomes the exit code. The
 * minimal host adds only App and a plain ILogger, and is used when every argument is
 * dash-prefixed; any positional argument selects the full host with the sync, upload, download,
 * placeholder, database and authentication services. Resolve lets other code pull services from
 * that same container later, and builds a full host on demand if none is set. With benchmarking
 * on, the stopwatch's timing events are printed as one line by LogBenchmark.
 */
using System.Text;
using CommandLine;
using Drabevex.CLI.Services;
using Drabevex.Contracts.Services;
using Drabevex.Services.Authentication;
using Drabevex.Services.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Drabevex.CLI;

/// <summary>
/// Marks the whole class as Windows-only for the platform compatibility analyzer, so calls into
/// Windows-specific APIs from here raise no warnings, while callers targeting other platforms do.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows10.0.19041.0")]
public static class Program
{
    /// <summary>
    /// Shared by Main and Resolve so that services resolved later come from the same host that ran
    /// App; it stays null until Main builds a host or Resolve creates one.
    /// </summary>
    private static IHost? DiContainer { get; set; }

    public static int Main(string[] args)
    {
        // Set before any output so non-ASCII text is written to the console as UTF-8 rather than
        // in the console's default code page.
        Console.OutputEncoding = Encoding.UTF8;
        // Benchmark output is opt-in, and the flag may appear anywhere among the arguments.
        var doBenchmarkLogging = args.Length != 0 && args.Contains("--benchmark");
        // Every occurrence of the flag is dropped before mode selection and parsing, so neither
        // IsMinimalMode nor App sees it; a lone --benchmark leaves an empty array, which selects
        // minimal mode.
        args = args.Where(itm => itm != "--benchmark").ToArray();
        // The callback's parameters line up with LogBenchmark (start time, recorded events, total
        // elapsed); the stopwatch is always created so events can be added, but the callback
        // prints only when the flag was given.
        using (var sw = Drabevex.Utilities.System.StopWatcher.Create((s, ev, e) =>
                   {
                       if (doBenchmarkLogging)
                           LogBenchmark(s, ev, e);
                   }
               ))
        {
            // Arguments made only of options get the lightweight host; any positional argument,
            // such as a verb, needs the full service graph.
            var builder = IsMinimalMode(args) ? CreateMinimalHost() : CreateFullHost();
            // Stored in the static property before App runs, so code calling Resolve during the
            // run reuses this container instead of building another.
            DiContainer = builder.Build();
            // Adds a named timing event, which LogBenchmark prints as "'DI-Host builded' took N
            // secs.".
            sw.Add("DI-Host builded");
            // App is registered as transient, so a new instance is created here; the int its Run
            // returns becomes the process exit code.
            return DiContainer.Services.GetRequiredService<App>().Run(args);
        }
    }

    /// <summary>
    /// Shorthand for the overload below, using T both as the type to look up and as the type
    /// returned.
    /// </summary>
    public static T Resolve<T>()
    {
        return Resolve<T>(typeof(T));
    }

    /// <summary>
    /// Looks up serviceType but returns the result as TService, so a service registered under one
    /// type can be handed back as another type it implements.
    /// </summary>
    public static TService Resolve<TService>(Type serviceType)
    {
        // Lazy fallback for calls made when Main has not built a host; the full host is used
        // because the minimal one lacks almost all application services.
        DiContainer ??= CreateFullHost().Build();
        // Throws InvalidOperationException when serviceType is not registered, which in minimal
        // mode covers every application service other than App.
        var service = DiContainer.Services.GetRequiredService(serviceType);
        // An object that is not a TService raises InvalidCastException naming both types, instead
        // of returning null or default.
        return service is TService result
            ? result
            : throw new InvalidCastException($"Resolved service of type {serviceType} is not assignable to {typeof(TService)}");
    }

    private static bool IsMinimalMode(string[] args)
    {
        // All returns true for an empty array, so running with no arguments picks minimal mode
        // too. For example, ["--help"] is minimal, while ["cleanup", "-v"] is full. An option's
        // value counts as an argument as well, so ["--path", "x"] is full because "x" has no dash.
        return args.All(a => a.StartsWith('-'));
    }

    /// <summary>
    /// Uses the same logging setup as the full host, but adds only App and a plain ILogger on top
    /// of what CreateDefaultBuilder itself registers.
    /// </summary>
    private static IHostBuilder CreateMinimalHost()
    {
        // CreateDefaultBuilder is called without args, so the command-line arguments never reach
        // IConfiguration; App.Run receives them directly instead.
        return Host
            .CreateDefaultBuilder()
            .ConfigureLogging(logging =>
            {
                // CreateDefaultBuilder installs several logging providers; clearing them first
                // leaves the console as the only log output.
                logging.ClearProviders();
                logging.AddConsole();
            })
            .ConfigureServices((_, services) =>
            {
                services.AddTransient<App>();
                // Logging registers ILogger<T> and ILoggerFactory but not the non-generic ILogger,
                // so this adds one shared instance under the "DefaultLogger" category for classes
                // that inject plain ILogger.
                services.AddSingleton<ILogger>(sp => sp.GetRequiredService<ILoggerFactory>().CreateLogger("DefaultLogger"));
            });
    }

    /// <summary>
    /// Public, unlike CreateMinimalHost, because Resolve also uses it for its lazy fallback. Nearly
    /// all services are singletons, so one instance of each is shared by every consumer for the
    /// life of the host.
    /// </summary>
    public static IHostBuilder CreateFullHost()
    {
        return Host
            .CreateDefaultBuilder()
            .ConfigureLogging(logging =>
            {
                // Removes the default providers so only console logging remains, matching the
                // minimal host.
                logging.ClearProviders();
                logging.AddConsole();
            })
            .ConfigureServices((hostContext, services) =>
            {
                // Services
                services.AddSingleton<Drabevex.Contracts.Services.IWindowsRegistryService, Drive.Services.WindowsRegistryService>();
                services.AddSingleton<Drabevex.Contracts.Services.IWindowsIdentityService, Drive.Services.WindowsIdentityService>();
                services.AddSingleton<Drabevex.Contracts.Services.IWindowsExplorerCustomPropertiesService, Drive.Services.WindowsExplorerCustomPropertiesService>();
                services.AddSingleton<Drabevex.Contracts.Services.IWebSocketService, Drabevex.Services.Network.WebSocketService>();
                services.AddSingleton<Drabevex.Contracts.Services.IWebFrontendUrlBuilderService, Drabevex.Services.Network.WebFrontendUrlBuilderService>();
                services.AddSingleton<Contracts.IUrlOpenerService, Services.UrlOpenerService>();
                services.AddSingleton<Drabevex.Contracts.Services.IUploadService, Drabevex.Services.Upload.UploadService>();
                services.AddSingleton<Drabevex.Contracts.Services.IUploadItemService, Drabevex.Services.Upload.UploadItemService>();
                services.AddSingleton<Drabevex.Contracts.Services.IUpdatePlaceholderMetadataService, Drive.Services.UpdatePlaceholderMetadataService>();
                services.AddSingleton<Drabevex.Contracts.Services.ITaskCompletionSourceFactory, Drabevex.Services.Utilities.TaskCompletionSourceFactory>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncTaskService, Drabevex.Services.Sync.SyncTaskService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncSinglePlaceholderService, Drabevex.Services.Sync.SyncSinglePlaceholderService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncSingleFilePlaceholderService, Drabevex.Services.Sync.SyncSingleFilePlaceholderService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncService, Drabevex.Services.Sync.SyncService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncSelectedBoxesService, Drabevex.Services.Sync.SyncSelectedBoxesService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncRootSettingsService, Drabevex.Services.Settings.SyncRootSettingsService>();
                services.AddSingleton<Drabevex.Contracts.ISyncLocalContentWithServerService, Drabevex.Services.Sync.SyncLocalContentWithServerService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncService, Drabevex.Services.Sync.SyncService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncErrorStateService, Drabevex.Services.Sync.SyncErrorStateService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISyncBoxService, Drabevex.Services.Sync.SyncBoxService>();
                services.AddSingleton<Drabevex.Contracts.Services.IStorageProviderSyncRootService, Drive.Services.StorageProviderSyncRootService>();
                services.AddSingleton<Drabevex.Contracts.Services.ISetPlaceholderInSyncStateService, Drive.Services.SetPlaceholderInSyncStateService>();
                services.AddSingleton<Drabevex.Contracts.Services.IServerAndUserConnectionService, Drabevex.Services.Network.ServerAndUserConnectionService>();
                services.AddSingleton<Drabevex.Contracts.Services.IRestApiService, Api.Services.RestApiService>();
                services.AddSingleton<Drabevex.Contracts.Services.IRenameLocalItemService, Drabevex.Services.Rename.RenameLocalItemService>();
                services.AddSingleton<Drabevex.Contracts.Services.IReadPlaceholderInfoService, Drive.Services.ReadPlaceholderInfoService>();
                services.AddSingleton<Drabevex.Contracts.Services.IReadPlaceholderInfoService, Drive.Services.ReadPlaceholderInfoService>();
                services.AddSingleton<Drabevex.Contracts.Services.IPostDeploymentConfigService, Drabevex.Services.Settings.PostDeploymentConfigService>();
                services.AddSingleton<Drabevex.Services.IPlaceholderHydrationService, Drive.Services.PlaceholderHydrationService>();
                // Transient, unlike its neighbours: each resolution gets a new
                // PlaceholderManagerService.
                services.AddTransient<Drabevex.Contracts.Services.IPlaceholderManagerService, Drabevex.Services.Sync.PlaceholderManagerService>();
                services.AddSingleton<Drabevex.Contracts.Services.IPlaceholderAttributesObserver, Drabevex.Services.Sync.PlaceholderAttributesObserver>();
                services.AddSingleton<Drabevex.Contracts.Services.IPeriodicSyncTimerWrapperFactory, Drabevex.Services.Utilities.PeriodicSyncTimerWrapperFactory>();
                services.AddSingleton<Drabevex.Contracts.Services.IMoveLocalItemService, Drabevex.Services.Rename.MoveLocalItemService>();
                services.AddSingleton<Drabevex.Contracts.Services.IMountDriveService, Drabevex.Services.Sync.MountDriveService>();
                services.AddSingleton<Drabevex.Contracts.Services.IImageService, Drabevex.Services.Utilities.ImageService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDrabevexDbAccessService, Database.Services.DrabevexDbAccessService>();
                // Also transient, so every resolution creates a new connection factory.
                services.AddTransient<Drabevex.Contracts.Services.IDrabevexConnectionFactory, Api.Services.DrabevexConnectionFactory>();
                services.AddSingleton<Drabevex.Contracts.Services.IDbContextConfigurationService, Database.Services.DbContextConfigurationService>();
                services.AddSingleton<Drabevex.Contracts.Services.IHandleRenameService, Drabevex.Services.Rename.HandleRenameService>();
                services.AddSingleton<Drabevex.Contracts.Services.IGetDrabevexInfoFromPathService, Drabevex.Services.Sync.GetDrabevexInfoFromPathService>();
                // The generic queue is registered once per closed type, which gives uploads and
                // downloads separate singleton queues.
                services.AddSingleton<Drabevex.Contracts.Services.IFileTrafficQueue<Drabevex.Contracts.Models.UploadModel>, Drabevex.Services.FileTrafficQueue<Drabevex.Contracts.Models.UploadModel>>();
                services.AddSingleton<Drabevex.Contracts.Services.IFileTrafficQueue<Drabevex.Contracts.Models.DownloadModel>, Drabevex.Services.FileTrafficQueue<Drabevex.Contracts.Models.DownloadModel>>();
                services.AddSingleton<Drabevex.Contracts.Services.IFileSystemChangeObserver, Drabevex.Services.Sync.FileSystemChangeObserver>();
                services.AddSingleton<Drabevex.Contracts.Services.IFileStreamWriterService, Drabevex.Services.Download.FileStreamWriterService>();
                services.AddSingleton<Drabevex.Contracts.Services.IFileHashCalculatorService, Drabevex.Services.System.FileHashCalculatorService>();
                services.AddSingleton<Drabevex.Contracts.Services.IFileExplorerInteractionService, Drabevex.Services.Sync.FileExplorerInteractionService>();
                services.AddSingleton<Drabevex.Services.Sync.IFileContentUpdateService, Drabevex.Services.Sync.FileContentUpdateService>();
                services.AddSingleton<Drabevex.Contracts.Services.IFetchDataService, Drabevex.Services.Sync.FetchDataService>();
                services.AddSingleton<Drabevex.Contracts.Services.IExcludeFilesFromSyncService, Drive.Services.ExcludeFilesFromSyncService>();
                services.AddSingleton<Drabevex.Contracts.Services.IErrorToTranslatedMessageService, Drabevex.Services.Utilities.ErrorToTranslatedMessageService>();
                services.AddSingleton<Drabevex.Contracts.Services.IEnvironmentVariableService, Drabevex.Utilities.System.EnvironmentVariableService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDownloadService, Drabevex.Services.Download.DownloadService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDownloadItemService, Drabevex.Services.Download.DownloadItemService>();
                // The factory yields null, so no dispatcher implementation is constructed in this
                // host.
                services.AddSingleton<Drabevex.Contracts.Services.IDispatcherWrapper>(provicer => null!);
                services.AddSingleton<Drabevex.Contracts.Services.IDeleteLocalItemService, Drabevex.Services.Sync.DeleteLocalItemService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDeleteLocalDataService, Drabevex.Services.Delete.DeleteLocalDataService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDeleteFromFilesystemService, Drabevex.Services.Delete.DeleteFromFilesystemService>();
                services.AddSingleton<Drabevex.Contracts.Services.IDetectLocalChangesService, Drabevex.Services.Sync.DetectLocalChangesService>();
                services.AddSingleton<Drabevex.Contracts.Services.ICsvWriterService, Drabevex.Services.System.CsvWriterService>();
                services.AddSingleton<Drabevex.Contracts.Services.ICreatePlaceholderService, Drive.Services.CreatePlaceholderService>();
                services.AddSingleton<Drabevex.Services.Sync.ICreateNewContentOnServerService, Drabevex.Services.Sync.CreateNewContentOnServerService>();
                services.AddSingleton<Drabevex.Contracts.Services.IConvertToPlaceholderService, Drive.Services.ConvertToPlaceholderService>();
                services.AddSingleton<Drive.Services.ICloudSyncEventsService, Drive.Services.CloudSyncEventsService>();
                services.AddSingleton<Drabevex.Contracts.Services.IChangedFilesTrackerService, Drabevex.Services.Sync.ChangedFilesTrackerService>();
                services.AddSingleton<Drabevex.Contracts.Services.ICancellationTokenSourceFactory, Drabevex.Services.Utilities.CancellationTokenSourceFactory>();
                services.AddSingleton<Drabevex.Contracts.Services.IBrandingService, Branding.BrandingService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAutoSyncService, Drabevex.Services.Sync.AutoSyncService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAuthenticationService, Drabevex.Services.Authentication.AuthenticationService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAuthenticationCoordinatorService, Drabevex.Services.Authentication.AuthenticationCoordinatorService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAssemblyService, Drabevex.Services.Utilities.AssemblyService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAppStateService, Drabevex.Services.AppStateService>();
                // The services whose changes AppStateService listens to, as the instances registered above.
                services.AddSingleton<Drabevex.Contracts.Services.IAppStateContributor>(sp => (Drabevex.Contracts.Services.IAppStateContributor)sp.GetRequiredService<Drabevex.Contracts.Services.ISyncService>());
                services.AddSingleton<Drabevex.Contracts.Services.IAppStateContributor>(sp => (Drabevex.Contracts.Services.IAppStateContributor)sp.GetRequiredService<Drabevex.Contracts.Services.IUploadService>());
                services.AddSingleton<Drabevex.Contracts.Services.IAppStateContributor>(sp => (Drabevex.Contracts.Services.IAppStateContributor)sp.GetRequiredService<Drabevex.Contracts.Services.IDownloadService>());
                services.AddSingleton<Drabevex.Contracts.Services.IAppStateContributor>(sp => (Drabevex.Contracts.Services.IAppStateContributor)sp.GetRequiredService<Drabevex.Contracts.Services.IServerAndUserConnectionService>());
                services.AddSingleton<Drabevex.Contracts.Services.IAppSettingsService, Drabevex.Services.Settings.AppSettingsService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAppSettingsPersistenceService, Drabevex.Services.Database.AppSettingsPersistenceService>();
                services.AddSingleton<Drabevex.Contracts.Services.IAppActivitiesService, Drabevex.Services.Application.AppActivitiesService>();

                // DbContexts
                services.AddDbContext<Database.Context.DbContextDrabevex>();

                // Commandhandlers
                services.AddSingleton<Commands.DriveCleanupCommand>();
                // Command handlers are registered by concrete class rather than by interface, so
                // they are resolved by their own type.
                services.AddSingleton<Commands.JumpToWebCommand>();

                // Self
                services.AddTransient<App>();
                // Same plain ILogger registration as in the minimal host, so classes depending on
                // it work in either mode.
                services.AddSingleton<ILogger>(sp => sp.GetRequiredService<ILoggerFactory>().CreateLogger("DefaultLogger"));
            });
    }

    /// <summary>
    /// Builds a single console line from the stopwatch data. For example, one event ("DI-Host
    /// builded", 0.25 s) with 1.5 s in total gives "App started &lt;start&gt; local time. 'DI-Host
    /// builded' took 0.250000 secs. App was finished in 1.500000 secs.".
    /// </summary>
    private static void LogBenchmark(DateTime startTime, IEnumerable<(string name, TimeSpan span)> arrEvents, TimeSpan elapsed)
    {
        var sb = new StringBuilder();
        sb.Append($"App started {startTime:yyyy-MM-dd HH:mm:ss} local time.");
        sb.Append(' ');
        // With no events, the event segment and its trailing space are skipped, leaving exactly
        // one space between the two sentences.
        if (arrEvents.Any())
        {
            // F6 prints seconds with six decimals, which is microsecond resolution.
            sb.Append(string.Join(" ", arrEvents.Select(i => $"'{i.name}' took {i.span.TotalSeconds:F6} secs.")));
            sb.Append(' ');
        }

        sb.Append($"App was finished in {elapsed.TotalSeconds:F6} secs.");
        // Written to Console.Out directly rather than through ILogger, so no logger prefix is
        // added and log filtering does not suppress it.
        Console.Out.WriteLine(sb.ToString());
    }
}
