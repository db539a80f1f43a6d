/*
 * Each test starts a TestHost, which runs the program's full host against a local server process.
 * It logs in as alice and then calls the sync services directly. Results are read from three
 * places: the database through IDrabevexDbAccessService, placeholders through
 * h.Drive.Placeholders, and error marks through calls received by the ExplorerProperties double.
 * Each test builds its own host and disposes it with await using.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Tests.Support;
using Drabevex.Utilities.Placeholders;
using NSubstitute;

namespace Drabevex.Tests.Services;

/// <summary>
/// The rules the sync jobs rest on, through the program's own host against the server stand-in.
/// </summary>
public class ServiceRuleTests
{
    /// <summary>
    /// Builds alice's host key from the running server's host name, with u1alice as the default
    /// user id.
    /// </summary>
    private static DrabevexHostKey Alice(TestHost h, string id = "u1alice") => new() { HostName = h.HostName, UserId = id };

    /// <summary>
    /// A null seedPath uses TestHost's default data, while a path points it at a JSON seed file.
    /// </summary>
    private static async Task<TestHost> LoggedInAsync(string? seedPath = null)
    {
        // StartAsync is awaited first, so the database, settings and sync root exist before login
        // runs.
        var h = await new TestHost(seedPath).StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        return h;
    }

    [Theory]
    [InlineData(BoxSelectionBehaviour.Manual, true)]
    [InlineData(BoxSelectionBehaviour.NoneSelected, false)]
    public async Task NewBox_IsSelectedForSyncOnlyWhenBoxesAreKnownAndTheSettingSaysSo(BoxSelectionBehaviour behaviour, bool selected)
    {
        // Here login is done by hand after subscribing, so the box-selection request of the first
        // login is caught.
        await using var h = await new TestHost().StartAsync();
        var selectionAsked = false;
        // The assignment records the call and also gives the handler its result, true.
        h.Get<ISyncTaskService>().BoxSelectionRequiredEvent += (_, _) => Task.FromResult(selectionAsked = true);
        await h.LoginAsync("alice", "alice-pw");
        var db = h.Get<IDrabevexDbAccessService>();
        Assert.True(selectionAsked);
        // After the first login the boxes are known, but none is selected.
        Assert.All(await db.GetAllBoxes(), b => Assert.False(b.SelectedForSync));

        // The setting is changed only after the first login, so it governs only boxes that appear
        // later.
        h.Get<IAppSettingsService>().BoxSelectionBehaviour = behaviour;
        // Deleting b2 locally while the server still lists it makes b2 new again on the next
        // GetBoxesToSync.
        await db.DeleteBox(Alice(h), "b2");
        await h.Get<ISyncSelectedBoxesService>().GetBoxesToSync(Alice(h), default);

        // Under Manual the returning b2 is selected, under NoneSelected it is not. The already
        // known b1 stays unselected either way.
        Assert.Equal(selected, (await db.GetBoxByKey(Alice(h), "b2"))!.SelectedForSync);
        Assert.False((await db.GetBoxByKey(Alice(h), "b1"))!.SelectedForSync);
    }

    /// <summary>
    /// The offsets are in days from now: -2 to -1 ended yesterday, -1 to 1 spans now, and 1 to 2
    /// starts tomorrow. Only the middle case is inside.
    /// </summary>
    [Theory]
    [InlineData(-2, -1, false)]
    [InlineData(-1, 1, true)]
    [InlineData(1, 2, false)]
    public async Task Box_OutsideItsAccessValidityInterval_IsNotSyncedAndMarked(int startDays, int endDays, bool inside)
    {
        await using var h = await LoggedInAsync();
        var box = (await h.Get<IDrabevexDbAccessService>().GetBoxByKey(Alice(h), "b1"))!;
        box.AccessValidityInterval = new AccessValidityIntervalModel { StartAt = DateTimeOffset.UtcNow.AddDays(startDays), EndAt = DateTimeOffset.UtcNow.AddDays(endDays) };

        Assert.Equal(inside, await h.Get<ISyncBoxService>().SyncBox(box, false, default));

        Assert.Equal(inside, h.Drive.Placeholders.ContainsKey(h.InSyncRoot("Projects", "readme.txt")));
        // Inside the interval, Received(0) asserts that no mark is set. Outside it, the box folder
        // gets exactly one ERROR_OUTSIDE_TIME_INTERVAL.
        await h.ExplorerProperties.Received(inside ? 0 : 1).SetErrorStateForItem(h.InSyncRoot("Projects"), SyncErrorState.ERROR_OUTSIDE_TIME_INTERVAL);
    }

    [Fact]
    public async Task ItemsWithTheSameNameIgnoringCase_AreRenamedWithTheirIds()
    {
        var seed = Path.GetTempFileName();
        // "Team" and "team", and "a.txt" and "A.TXT", differ only in letter case; b.txt has no
        // such twin.
        await File.WriteAllTextAsync(seed, """
            { "users": [ { "id": "u1alice", "username": "alice", "password": "alice-pw", "nick": "Alice" } ],
              "boxes": [
                { "id": "x1", "name": "Team", "rootFolderId": "r1", "members": [ "u1alice" ], "createdAt": "2025-01-01T00:00:00Z",
                  "items": [ { "id": "a1", "name": "a.txt", "content": "1" }, { "id": "a2", "name": "A.TXT", "content": "2" }, { "id": "a3", "name": "b.txt", "content": "3" } ] },
                { "id": "x2", "name": "team", "rootFolderId": "r2", "members": [ "u1alice" ], "createdAt": "2025-01-01T00:00:00Z", "items": [] } ] }
            """);
        await using var h = await LoggedInAsync(seed);

        await h.SelectAndSyncAsync("x1", "x2");

        Assert.Equal(["Team - x1", "team - x2"], (await h.Get<IDrabevexDbAccessService>().GetAllBoxes()).Select(b => b.Name).Order());
        // Only the clashing names get " - " and their id appended; b.txt keeps its name.
        foreach (var name in new[] { "a.txt - a1", "A.TXT - a2", "b.txt" })
            Assert.Contains(h.InSyncRoot("Team - x1", name), h.Drive.Placeholders.Keys);
        File.Delete(seed);
    }

    [Theory]
    [InlineData("same content", false)]
    [InlineData("other content", true)]
    public async Task FileMarkedChanged_CountsAsChangedOnlyWhenItsHashDiffers(string newContent, bool changed)
    {
        await using var h = await LoggedInAsync();
        await h.SelectAndSyncAsync("b1");
        var path = h.InSyncRoot("Projects", "readme.txt");
        var identifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(new FileModel { DrabevexHostKey = Alice(h), DrabevexId = "f1" });
        await File.WriteAllTextAsync(path, "same content");
        // Stores the hash of "same content" as the baseline that the later change is compared
        // with.
        await h.Get<ISyncSingleFilePlaceholderService>().UpdateFileHash(identifier, path);
        var tracker = h.Get<IChangedFilesTrackerService>();

        await File.WriteAllTextAsync(path, newContent);
        await tracker.SetFileChangedStatus(path);

        // Only a differing hash puts the file into the box's changed list, and NeedsSync in the
        // database follows the same result.
        Assert.Equal(changed ? [identifier] : [], (await tracker.GetChangedFilePathsForBox("Projects")).Select(p => p.Identifier));
        Assert.Equal(changed, (await h.Get<IDrabevexDbAccessService>().GetPlaceholderByIdentifier(identifier))!.NeedsSync);
    }

    [Fact]
    public async Task FailedFolderListing_MarksTheBoxAndKeepsItsStoredContent()
    {
        await using var h = await LoggedInAsync();
        await h.SelectAndSyncAsync("b1");
        var db = h.Get<IDrabevexDbAccessService>();
        var box = (await db.GetBoxByKey(Alice(h), "b1"))!;
        // Pointing the box at a root folder id the server does not know makes the listing fail.
        box.RootFolderId = "missing";

        Assert.False(await h.Get<ISyncBoxService>().SyncBox(box, true, default));

        await h.ExplorerProperties.Received(1).SetErrorStateForItem(h.InSyncRoot("Projects"), SyncErrorState.ERROR_UNKNOWN);
        Assert.Equal(["Projects"], (await db.GetAllItemSyncStates(SyncErrorState.ERROR_UNKNOWN)).Select(s => s.RelativePath));
        // The two files stored by the earlier sync are still in the database after the failed run.
        Assert.Equal(2, (await db.GetAllFilesByBox("b1", Alice(h))).Count());
    }
}
