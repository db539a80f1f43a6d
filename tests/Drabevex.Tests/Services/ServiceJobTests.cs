/*
 * Runs each job of the sync services end to end: every test starts a fresh TestHost, logs alice
 * in, selects boxes, calls one service or command and then checks three places, the database, the
 * drive's placeholder map (local path to identifier) and what the server itself returns. Work that
 * finishes in the background is awaited with TestHost.Until instead of being assumed done when the
 * call returns.
 */
using System.Net.Http.Json;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Tests.Support;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Placeholders;
using NSubstitute;

namespace Drabevex.Tests.Services;

/// <summary>
/// One test a job of the services (009), each through the program's own host against the server
/// stand-in. Seed: alice sees b1 "Projects" (r1: d1 Contracts/{f2 offer.txt}, f1 readme.txt),
/// b2 "Alice private" (f3 notes.txt) and b3. Login, logout, account removal and settings are
/// tested through their UI commands (UiCommandTests).
/// </summary>
public class ServiceJobTests
{
    /// <summary>
    /// Builds identifiers the same way the program does, so they compare equal with the ones in the
    /// database and the drive. A FileModel serves for any item kind here, e.g. Id(h, "d1") for the
    /// folder Contracts.
    /// </summary>
    private static string Id(TestHost h, string itemId) =>
        PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(new FileModel { DrabevexHostKey = Alice(h), DrabevexId = itemId });

    /// <summary>
    /// The user id must match the one the login stores, as DrabevexHostKey is a record compared by
    /// value; the CSV test expects the same "u1alice".
    /// </summary>
    private static DrabevexHostKey Alice(TestHost h) => new() { HostName = h.HostName, UserId = "u1alice" };

    private static async Task<string> ServerText(TestHost h, string fileId)
    {
        // Reads the file back through the program's REST service, so the check sees what the
        // server holds, not the local copy.
        var download = await h.Get<IRestApiService>().Download(Alice(h), fileId, 0, default);
        return await new StreamReader(download.ContentStream!).ReadToEndAsync();
    }

    private static async Task<IEnumerable<string>> ServerNames(TestHost h, string boxId, string folderId)
    {
        var content = await h.ServerFolder(Alice(h), boxId, folderId);
        // Folders come before files; callers that need a fixed order sort the result.
        return content.Items.folders.Select(f => f.Name).Concat(content.Items.files.Select(f => f.Name));
    }

    [Fact]
    public async Task FullSync_FillsTheDatabaseAndAsksTheDriveForPlaceholdersOfSelectedBoxesOnly()
    {
        await using var h = await new TestHost().StartAsync();
        // Explorer opens the drive only after the login's sync has stored the boxes.
        var boxesWhenExplorerOpened = 0;
        // Records the box count at the moment Explorer is opened; .Result blocks inside the
        // callback, since When/Do takes a synchronous action.
        h.Get<IOpenWindowsExplorerService>().When(e => e.OpenDrabevexDriveInExplorer())
            .Do(_ => boxesWhenExplorerOpened = h.Get<IDrabevexDbAccessService>().GetAllBoxes().Result.Count());
        await h.LoginAsync("alice", "alice-pw");
        // All three boxes (b1, b2, b3) are stored before Explorer opens, although none is selected
        // yet.
        Assert.Equal(3, boxesWhenExplorerOpened);

        await h.SelectAndSyncAsync("b1", "b2");

        var db = h.Get<IDrabevexDbAccessService>();
        Assert.Equal(["f1", "f2"], (await db.GetAllFilesByBox("b1", Alice(h))).Select(f => f.DrabevexId).Order());
        // offer.txt sits two levels down (Projects/Contracts), so this also checks that nested
        // paths are built from the folder chain.
        Assert.Equal(Id(h, "f2"), h.Drive.Placeholders[h.InSyncRoot("Projects", "Contracts", "offer.txt")]);
        Assert.Contains(h.InSyncRoot("Alice private", "notes.txt"), h.Drive.Placeholders.Keys);
        // A box that was not selected gets no placeholder.
        Assert.DoesNotContain(h.InSyncRoot("Board until June"), h.Drive.Placeholders.Keys);
        // Stored relative paths are '/'-separated and start with the box name.
        Assert.Equal("Projects/Contracts", (await db.GetPlaceholderByIdentifier(Id(h, "d1")))!.RelativePathToTarget);
        Assert.False(h.Get<ISyncService>().HasSyncError());
    }

    [Fact]
    public async Task OpenedFile_IsDownloadedThroughTheQueueIntoThePlaceholder()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        var path = h.InSyncRoot("Projects", "readme.txt");
        var hydration = new FakeHydration(h.Drive, path);

        await h.Get<IFetchDataService>().FetchData(Id(h, "f1"), true, hydration);

        // WaitAsync throws a TimeoutException after 15 seconds, so a stuck download fails the test
        // rather than hanging it.
        Assert.True(await hydration.Done.Task.WaitAsync(TimeSpan.FromSeconds(15)));
        Assert.Equal("Welcome to the Projects box.", await File.ReadAllTextAsync(path));
        // The hash is stored after the content, so it is waited for separately.
        await TestHost.Until(async () => await h.Get<IDrabevexDbAccessService>().GetHashForFilePlaceholder(Id(h, "f1")) != null);
    }

    [Fact]
    public async Task Sync_UploadsANewLocalFileAndOverwritesAChangedOne()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        await File.WriteAllTextAsync(h.InSyncRoot("Projects", "new.txt"), "fresh");
        await File.WriteAllTextAsync(h.InSyncRoot("Projects", "readme.txt"), "changed");
        // Only the changed file is reported to the tracker; new.txt needs no such call to be
        // uploaded.
        await h.Get<IChangedFilesTrackerService>().SetFileChangedStatus(h.InSyncRoot("Projects", "readme.txt"));

        await h.Get<ISyncService>().SyncForAllActiveSessions();

        Assert.Contains("new.txt", await ServerNames(h, "b1", "r1"));
        Assert.Equal("changed", await ServerText(h, "f1"));
        Assert.Contains(h.InSyncRoot("Projects", "new.txt"), h.Drive.Placeholders.Keys);
        // A successful upload clears NeedsSync on the placeholder.
        Assert.False((await h.Get<IDrabevexDbAccessService>().GetPlaceholderByIdentifier(Id(h, "f1")))!.NeedsSync);
        Assert.False(h.Get<ISyncService>().HasSyncError());
    }

    [Fact]
    public async Task Sync_CreatesALocalFolderOnTheServer()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        Directory.CreateDirectory(h.InSyncRoot("Projects", "Contracts", "Drafts"));

        await h.Get<ISyncService>().SyncForAllActiveSessions();

        // The new folder lands under d1 on the server, the parent matching its local location.
        Assert.Contains("Drafts", await ServerNames(h, "b1", "d1"));
        Assert.Contains(h.InSyncRoot("Projects", "Contracts", "Drafts"), h.Drive.Placeholders.Keys);
        Assert.NotNull(await h.Get<IDrabevexDbAccessService>().GetPlaceholderByRelativePath("Projects/Contracts/Drafts"));
    }

    [Fact]
    public async Task LocalRenameAndMove_GoToTheServerAndRebaseStoredPaths()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        // The server's notices of these renames would start box syncs whose listings, taken between
        // two renames, rewrite the stored paths (ServerNotification_SyncsItsBox covers the notices).
        h.Get<IAutoSyncService>().UnregisterForWebSocketSync();
        var rename = h.Get<IHandleRenameService>();
        var handler = Substitute.For<IPlaceholderRenameHandler>();

        // The handler is a substitute, so ExecuteRename moves nothing; the drive's map is moved by
        // hand before the next rename, which starts from the new path.
        await rename.HandleLocalRename(Id(h, "f1"), h.InSyncRoot("Projects", "readme.txt"), h.InSyncRoot("Projects", "intro.txt"), handler);
        h.Drive.Move(h.InSyncRoot("Projects", "readme.txt"), h.InSyncRoot("Projects", "intro.txt"));
        await rename.HandleLocalRename(Id(h, "f1"), h.InSyncRoot("Projects", "intro.txt"), h.InSyncRoot("Projects", "Contracts", "intro.txt"), handler);
        // The folder is renamed after f1 has moved into it, so f1's stored path must be rebased a
        // second time.
        await rename.HandleLocalRename(Id(h, "d1"), h.InSyncRoot("Projects", "Contracts"), h.InSyncRoot("Projects", "Deals"), handler);

        // All three renames were allowed, none blocked.
        handler.Received(3).ExecuteRename();
        handler.DidNotReceive().BlockRename();
        // After the move and rename, r1 holds only the renamed folder; readme.txt left it.
        Assert.Equal(["Deals"], await ServerNames(h, "b1", "r1"));
        Assert.Equal(["intro.txt", "offer.txt"], (await ServerNames(h, "b1", "d1")).Order());
        var db = h.Get<IDrabevexDbAccessService>();
        Assert.Equal("Projects/Deals/offer.txt", (await db.GetPlaceholderByIdentifier(Id(h, "f2")))!.RelativePathToTarget);
        Assert.Equal("Projects/Deals/intro.txt", (await db.GetPlaceholderByIdentifier(Id(h, "f1")))!.RelativePathToTarget);
    }

    [Fact]
    public async Task ServerNotification_SyncsItsBox()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");

        // Another session of alice's (a browser) uploads a file into the box.
        using var browser = new HttpClient { BaseAddress = new Uri($"https://{h.HostName}") };
        (await browser.PostAsJsonAsync("/api/authentication/token", new { username = "alice", password = "alice-pw" })).EnsureSuccessStatusCode();
        var upload = new HttpRequestMessage(HttpMethod.Post, "/api/folders/r1/upload") { Content = new StringContent("from the web") };
        // The file name travels in this header and the body is the content.
        upload.Headers.Add("Drabevex-File-Name", "web.txt");
        (await browser.SendAsync(upload)).EnsureSuccessStatusCode();

        // The client learns of the upload only through the server's notification, so this waits
        // for the resulting box sync to add the placeholder.
        await TestHost.Until(() => Task.FromResult(h.Drive.Placeholders.ContainsKey(h.InSyncRoot("Projects", "web.txt"))));
        Assert.Contains("web.txt", (await h.Get<IDrabevexDbAccessService>().GetAllFilesByBox("b1", Alice(h))).Select(f => f.Name));
    }

    [Fact]
    public async Task AppState_FollowsTheContributingServices()
    {
        await using var h = await new TestHost().StartAsync();
        var appState = h.Get<IAppStateService>();
        appState.RegisterAppStateContributors();
        // Before any login the contributors report NotAuthenticated.
        await TestHost.Until(() => Task.FromResult(appState.IsInState(AppState.NotAuthenticated)));

        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");

        // After the login and a clean sync the state turns Normal.
        await TestHost.Until(() => Task.FromResult(appState.IsInState(AppState.Normal)));
    }

    [Fact]
    public async Task CsvReport_MapsIdsToRealNames()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        var reports = h.Get<IAppSettingsService>().ReportsFolder;

        // A null parameter: the command takes none, and its work runs on after Execute returns.
        h.Get<IGenerateReportIdsToRealnameAsCsvCommand>().Execute(null);

        // Waits for a BOX row as well as the file, so a report that exists but is still being
        // written is not read.
        await TestHost.Until(() => Task.FromResult(Directory.Exists(reports) && Directory.GetFiles(reports, "*-items.csv").Any(f => File.ReadAllText(f).Contains(",BOX,"))));
        // Single fails if more than one report was written.
        var lines = await File.ReadAllLinesAsync(Directory.GetFiles(reports, "*-items.csv").Single());
        Assert.Equal("Id,Name,ParentId,Type,Host,UserId", lines[0]);
        Assert.Contains($"f2,offer.txt,d1,FILE,{h.HostName},u1alice", lines);
        Assert.Contains($"d1,Contracts,r1,DIR,{h.HostName},u1alice", lines);
        // A box has no parent, so its ParentId column is empty.
        Assert.Contains($"b1,Projects,,BOX,{h.HostName},u1alice", lines);
    }
}
