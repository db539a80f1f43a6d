using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Tray.DI;
using DrabevexServer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NSubstitute;

namespace Drabevex.Tests.Support;

/// <summary>
/// The program's own host: the tray's full host (001 HostFactory: the CLI's full host and what the
/// tray adds to it), against the server stand-in on a free loopback port and a SQLite file
/// below a temporary local-app-data folder. Only the Windows boundary is replaced: the 007 drive
/// services and 010's WinUI services.
/// </summary>
public sealed class TestHost : IAsyncDisposable
{
    private readonly StringWriter _serverConsole = new();

    public DrabevexServerHost Server { get; }
    public string AppData { get; } = Directory.CreateTempSubdirectory("drabevex-svc-").FullName;
    public IHost Host { get; }
    public FakeDrive Drive { get; } = new();
    public IWindowsExplorerCustomPropertiesService ExplorerProperties { get; } = Substitute.For<IWindowsExplorerCustomPropertiesService>();

    public TestHost(string? seedPath = null, Action<IServiceCollection>? configure = null)
    {
        Server = DrabevexServerHost.Start(0, seedPath, TextWriter.Synchronized(_serverConsole));
        var environment = Substitute.For<IEnvironmentVariableService>();
        environment.GetFolderPath(Arg.Any<Environment.SpecialFolder>()).Returns(AppData);
        environment.UserName.Returns("tester");
        environment.NewLine.Returns(Environment.NewLine);
        var registry = Substitute.For<IWindowsRegistryService>();
        registry.GetInstallDir().Returns(Path.Join(AppData, "install"));
        var identity = Substitute.For<IWindowsIdentityService>();
        identity.GetUserSID().Returns("S-1-5-21-test");

        Host = HostFactory.CreateHostBuilder(HostConfigurationType.Full)
            .ConfigureLogging(logging => logging.ClearProviders())
            .ConfigureServices(services =>
            {
                // The Windows boundary.
                services.AddSingleton(environment);
                services.AddSingleton(registry);
                services.AddSingleton(identity);
                services.AddSingleton(ExplorerProperties);
                services.AddSingleton(Substitute.For<IUpdatePlaceholderMetadataService>());
                services.AddSingleton(Substitute.For<IStorageProviderSyncRootService>());
                services.AddSingleton(Substitute.For<ISetPlaceholderInSyncStateService>());
                services.AddSingleton(Substitute.For<Drabevex.Services.IPlaceholderHydrationService>());
                services.AddSingleton<ICreatePlaceholderService>(sp => Drive.Use(sp.GetRequiredService<ISyncRootSettingsService>()));
                services.AddSingleton<IConvertToPlaceholderService>(Drive);
                services.AddSingleton<IReadPlaceholderInfoService>(Drive);
                services.AddSingleton<IDispatcherWrapper>(new InlineDispatcher());
                services.AddSingleton(Substitute.For<IOpenWindowsExplorerService>());
                services.AddSingleton(Substitute.For<IUserInteractionService>());
                services.AddSingleton(Substitute.For<IWinUiApplicationService>());
                // Further doubles a test needs, e.g. the windows the navigation service opens.
                configure?.Invoke(services);
            })
            .Build();
        Get<ICreatePlaceholderService>();
    }

    public T Get<T>() where T : notnull => Host.Services.GetRequiredService<T>();

    public string HostName => Server.HostName;
    public string SyncRoot => Get<ISyncRootSettingsService>().SyncRootPath;
    public string InSyncRoot(params string[] parts) => Path.Join([SyncRoot, .. parts]);

    /// <summary>The tray's start: database, settings, sync root and temp folder.</summary>
    public async Task<TestHost> StartAsync()
    {
        Assert.True(Get<IDrabevexDbAccessService>().EnsureDbExistsAndIsMigratedToLatest());
        await Get<IAppSettingsPersistenceService>().LoadAppSettings();
        Get<IFileExplorerInteractionService>().EnsureFolderExists(SyncRoot);
        Get<IFileExplorerInteractionService>().EnsureFolderExists(Get<ISyncRootSettingsService>().TempPath);
        return this;
    }

    /// <summary>What 010 LoginCommand does on a password login.</summary>
    public async Task<LoginResultModel> LoginAsync(string user, string password)
    {
        var result = await Get<IAuthenticationService>().Authenticate(HostName, user, password, CancellationToken.None);
        if (result.LoginResult == Contracts.Enums.LoginResultRestApi.Ok)
            await Get<ISessionInitializationService>().HandleLoginSuccessful(result);
        return result;
    }

    /// <summary>What 010 SelectBoxesViewModel stores for the chosen boxes, then a full sync.</summary>
    public async Task SelectAndSyncAsync(params string[] boxIds)
    {
        var db = Get<IDrabevexDbAccessService>();
        foreach (var box in await db.GetAllBoxes())
        {
            box.SelectedForSync = boxIds.Contains(box.DrabevexId);
            await db.InsertOrUpdateBox(box);
        }
        await Get<ISyncService>().SyncForAllActiveSessions();
    }

    public async Task<FolderContentResultRestApiModel> ServerFolder(DrabevexHostKey key, string boxId, string folderId) =>
        await Get<IRestApiService>().GetFolderContent(key, boxId, folderId, CancellationToken.None);

    /// <summary>The latest SMS code the stand-in wrote to its console.</summary>
    public string SmsCode() => Regex.Matches(_serverConsole.ToString(), @"login code is (\d{6})")[^1].Groups[1].Value;

    public static async Task Until(Func<Task<bool>> condition, int seconds = 15)
    {
        for (var end = DateTime.UtcNow.AddSeconds(seconds); !await condition(); await Task.Delay(100))
            Assert.True(DateTime.UtcNow < end, "condition not met in time");
    }

    public async ValueTask DisposeAsync()
    {
        await Get<ISyncService>().CancelSync();
        Host.Dispose();
        await Server.DisposeAsync();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        // The disposed host's websocket loop may still log its closed connection into the folder.
        try { Directory.Delete(AppData, true); } catch (IOException) { }
    }
}

/// <summary>Runs the work at once on the calling thread, as 010's DispatcherWrapper does on the UI thread.</summary>
public sealed class InlineDispatcher : IDispatcherWrapper
{
    public void TryEnqueue(Action action) => action();
    public Task<T> TryEnqueueWithResult<T>(Func<Task<T>> asyncAction) => asyncAction();
    public Task TryEnqueueTask(Func<Task> asyncAction) => asyncAction();
}

/// <summary>
/// The Cloud Files layer of 007 on a plain folder: a placeholder is an ordinary file or folder whose
/// path is remembered; a file is empty until hydrated.
/// </summary>
public sealed class FakeDrive : ICreatePlaceholderService, IConvertToPlaceholderService, IReadPlaceholderInfoService
{
    private string _root = "";
    public ConcurrentDictionary<string, string> Placeholders { get; } = new();
    public ConcurrentDictionary<string, bool> Hydrated { get; } = new();

    public FakeDrive Use(ISyncRootSettingsService settings)
    {
        _root = settings.SyncRootPath;
        return this;
    }

    public void CreatePlaceholderFromAssetFileInfo(IFileInfoWrapper fileInfo) => AddFile(Path.Join(_root, fileInfo.Name), fileInfo.Name);
    public void CreatePlaceholderForBox(BoxModel box, string identifier) => AddFolder(Path.Join(_root, box.Name), identifier);
    public void CreatePlaceholderForFolder(FolderModel folder, string identifier, string relativeParentfolderPath) =>
        AddFolder(Path.Join(_root, relativeParentfolderPath, folder.Name), identifier);
    public void CreatePlaceholderForFile(FileModel file, string identifier, string relativeParentfolderPath) =>
        AddFile(Path.Join(_root, relativeParentfolderPath, file.Name), identifier);

    public bool ConvertLocalItemToPlaceholder(string path, string identifier) => Placeholders.TryAdd(path, identifier) || true;

    public bool IsDownloaded(string filePath) => Hydrated.ContainsKey(filePath);
    public bool IsPinned(string filePath) => false;
    public bool IsUnpinned(string filePath) => false;
    public bool IsDirectory(string filePath) => Directory.Exists(filePath);
    public bool IsHidden(string filePath) => false;
    public bool IsLocalOnlyFolder(string filePath) => Directory.Exists(filePath) && !Placeholders.ContainsKey(filePath);
    public bool IsLocalOnlyFile(string filePath) => File.Exists(filePath) && !Placeholders.ContainsKey(filePath);

    /// <summary>A rename done by Explorer once the service let it through.</summary>
    public void Move(string from, string to)
    {
        if (Directory.Exists(from)) Directory.Move(from, to); else File.Move(from, to);
        foreach (var path in Placeholders.Keys.Where(p => p == from || p.StartsWith(from + Path.DirectorySeparatorChar)))
            if (Placeholders.TryRemove(path, out var id)) Placeholders[to + path[from.Length..]] = id;
    }

    private void AddFolder(string path, string identifier)
    {
        Directory.CreateDirectory(path);
        Placeholders[path] = identifier;
    }

    private void AddFile(string path, string identifier)
    {
        File.WriteAllBytes(path, []);
        Placeholders[path] = identifier;
    }
}

/// <summary>The hydration callback of 007 for one opened file: writes the downloaded content into it.</summary>
public sealed class FakeHydration(FakeDrive drive, string placeholderPath) : IPlaceholderHydrationHandler
{
    public TaskCompletionSource<bool> Done { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public async Task<long> WriteToFileFromStream(Stream stream, string filePath, long expectedFileSize, CancellationToken ct)
    {
        await using var file = File.Create(filePath);
        await stream.CopyToAsync(file, ct);
        return file.Length;
    }

    public Task HydratePlaceHolderFromLocalFile(string filePath, long expectedFileSize, CancellationToken ct)
    {
        File.Copy(filePath, placeholderPath, true);
        drive.Hydrated[placeholderPath] = true;
        Done.TrySetResult(true);
        return Task.CompletedTask;
    }

    public void SetHydrationToUnsuccessful(long expectedFileSize) => Done.TrySetResult(false);
    public void ResetStatus() { }
}
