/*
 * Checks IDrabevexDbAccessService on the SQLite file of a fresh TestHost. xUnit builds a new class
 * instance for each test, so each test gets its own host and database and calls
 * EnsureDbExistsAndIsMigratedToLatest before anything else. The tests cover the schema and
 * migrations, the post-migration fixes, and upserts and lookups scoped by host key. They also
 * cover placeholder and sync-state queries by path prefix, app settings that are typed per key,
 * the latest user, and deletes that remove the content below them. Small factories at the end
 * build the models with fixed defaults.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Database.Context;
using Microsoft.EntityFrameworkCore;
using Drabevex.Tests.Support;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Tests.Database;

/// <summary>
/// The access service as the program's host builds it, on a real SQLite file below a temporary
/// "local app data" folder.
/// </summary>
public sealed class DbAccessServiceTests : IAsyncLifetime
{
    /// <summary>
    /// Both keys share the host name and differ only in user id, so every query that returns
    /// nothing for OtherHost shows that results are scoped per user.
    /// </summary>
    private static readonly DrabevexHostKey Host = new() { HostName = "127.0.0.1:5001", UserId = "u1" };
    private static readonly DrabevexHostKey OtherHost = new() { HostName = "127.0.0.1:5001", UserId = "u2" };

    /// <summary>
    /// Created in the field initializer, so the constructor can resolve the service from it.
    /// </summary>
    private readonly TestHost _host = new();
    private readonly IDrabevexDbAccessService _db;
    private string AppData => _host.AppData;

    public DbAccessServiceTests()
    {
        _db = _host.Get<IDrabevexDbAccessService>();
    }

    /// <summary>
    /// Nothing is set up asynchronously; DisposeAsync disposes the host and its database once the
    /// test is done.
    /// </summary>
    public Task InitializeAsync() => Task.CompletedTask;

    public Task DisposeAsync() => _host.DisposeAsync().AsTask();

    [Fact]
    public async Task EnsureDbExistsAndIsMigratedToLatest_CreatesFolderFileAndTables_AndRunsAgainOnMigratedFile()
    {
        Assert.True(_db.EnsureDbExistsAndIsMigratedToLatest());
        Assert.True(File.Exists(Path.Join(AppData, "drabevex Sync", "db", "DrabevexData.db")));
        await _db.InsertOrUpdateBox(Box("b1", "Box1"));

        // A second run on a file that is already migrated and holds data still succeeds and keeps
        // the box, as the final assertion shows.
        Assert.True(_db.EnsureDbExistsAndIsMigratedToLatest());

        using var scope = _host.Host.Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<DbContextDrabevex>();
        Assert.False(context.Database.HasPendingModelChanges());
        Assert.Empty(context.Database.GetPendingMigrations());
        // Table names are sorted, and the migrations-history table is left out, so the list only
        // changes when the model does.
        Assert.Equal(
            ["AppSettings", "Boxes", "Files", "Folders", "ItemSyncStates", "PlaceholderFiles", "Placeholders", "Users"],
            context.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '%EFMigrations%' ORDER BY name").ToList());
        Assert.Single(await _db.GetAllBoxes());
    }

    [Fact]
    public async Task PostMigrationFixes_SetOriginalNameAndSelectedForSync()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        var box = Box("b1", "Report - b1");
        // Clearing these two fields mimics a row written before the two migrations named below.
        box.OriginalName = null!;
        box.SelectedForSync = false;
        await _db.InsertOrUpdateBox(box);

        using (var scope = _host.Host.Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<DbContextDrabevex>()
                .DoPostMigrationWork(["20250716121348_AddOriginalNameToBox", "20251229125754_AddSelectedForSync"]);

        var fixedBox = (await _db.GetBoxByKey(Host, "b1"))!;
        Assert.Equal("Report", fixedBox.OriginalName);
        Assert.True(fixedBox.SelectedForSync);
    }

    [Fact]
    public async Task BoxWithFoldersAndFiles_IsSavedUpdatedAndReadBack()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        await _db.InsertOrUpdateBox(Box("b1", "Box1"));
        await _db.InsertOrUpdateFolders([Folder("root", null), Folder("sub", "root")]);
        await _db.InsertOrUpdateFiles([FileItem("f1", "root", 10), FileItem("f2", "sub", 20)]);

        var renamed = Box("b1", "Box1 renamed");
        // The update also sets the validity interval, which is read back below.
        renamed.AccessValidityInterval = new AccessValidityIntervalModel { StartAt = DateTimeOffset.UnixEpoch, EndAt = DateTimeOffset.UnixEpoch.AddDays(1) };
        await _db.InsertOrUpdateBox(renamed);
        // Only f1 is upserted (10 becomes 11); f2 keeps its 20, so an update leaves other rows of
        // the box alone.
        await _db.InsertOrUpdateFiles([FileItem("f1", "root", 11)]);

        var box = Assert.Single(await _db.GetAllBoxesByServerAndUser(Host));
        Assert.Equal(("Box1 renamed", "root", DateTimeOffset.UnixEpoch.AddDays(1)), (box.Name, box.RootFolderId, box.AccessValidityInterval!.EndAt));
        Assert.Empty(await _db.GetAllBoxesByServerAndUser(OtherHost));
        Assert.Equal(2, (await _db.GetAllFoldersForBox("b1", Host)).Count());
        Assert.Equal([11L, 20L], (await _db.GetAllFilesByBox("b1", Host)).OrderBy(f => f.DrabevexId).Select(f => f.Size));

        // Only direct children count: f2 lies inside sub and is not returned for root.
        var (folders, files) = await _db.GetSubFolderAndFilesOfParentFolder("root", Host);
        Assert.Equal("sub", Assert.Single(folders).DrabevexId);
        Assert.Equal("f1", Assert.Single(files).DrabevexId);

        // One id lookup searches boxes, folders and files and returns the matching model type;
        // another user's key finds nothing.
        Assert.IsType<BoxModel>(await _db.GetDrabevexItemByKey(Host, "b1", default));
        Assert.IsType<FolderModel>(await _db.GetDrabevexItemByKey(Host, "sub", default));
        Assert.IsType<FileModel>(await _db.GetDrabevexItemByKey(Host, "f2", default));
        Assert.Null(await _db.GetDrabevexItemByKey(OtherHost, "f2", default));
        Assert.Equal("b1", (await _db.GetFolderByKey(Host, "sub"))!.DrabevexBoxId);
        Assert.Equal("sub", (await _db.GetFileByKey(Host, "f2"))!.ParentFolderId);
    }

    [Fact]
    public async Task Placeholders_AreFoundByPathAndBelowPath_WithoutMatchingSiblingPrefix()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-box1", "Box1", PlaceholderTargetType.Box, parentId: null));
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-a", Path.Join("Box1", "a.txt"), PlaceholderTargetType.File, needsSync: true));
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-sub", Path.Join("Box1", "sub"), PlaceholderTargetType.Folder, needsSync: true));
        // Box10 shares the prefix "Box1", so the below-path queries must match whole path
        // segments.
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-box10", "Box10", PlaceholderTargetType.Box, parentId: null));
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-b", Path.Join("Box10", "b.txt"), PlaceholderTargetType.File, needsSync: true));
        // Same identifier as before: the row is updated, which moves p-sub to "renamed" and clears
        // its NeedsSync, so the count stays at 5.
        await _db.InsertOrUpdatePlaceholder(Placeholder("p-sub", Path.Join("Box1", "renamed"), PlaceholderTargetType.Folder));

        Assert.Equal(5, await _db.CountPlaceholders());
        Assert.Equal("p-a", (await _db.GetPlaceholderByRelativePath(Path.Join("Box1", "a.txt")))!.Identifier);
        // The old path of p-sub is no longer found after the update.
        Assert.Null(await _db.GetPlaceholderByRelativePath(Path.Join("Box1", "sub")));
        Assert.Null((await _db.GetPlaceholderByIdentifier("p-box1"))!.ParentId);
        // Below "Box1" includes the box placeholder itself but nothing under Box10.
        Assert.Equal(["p-a", "p-box1", "p-sub"], (await _db.GetAllPlaceholdersBelowPath("Box1")).Select(p => p.Identifier).Order());
        // p-a is the only changed file below Box1: p-sub is a folder whose flag was reset, and p-b
        // lies under Box10.
        Assert.Equal("p-a", Assert.Single(await _db.GetAllChangedPlaceholderFilesBelowPath("Box1")).Identifier);

        Assert.Null(await _db.GetHashForFilePlaceholder("p-a"));
        await _db.InsertOrUpdateFileHash("p-a", "h1");
        // A second hash for the same placeholder replaces the first.
        await _db.InsertOrUpdateFileHash("p-a", "h2");
        Assert.Equal("h2", await _db.GetHashForFilePlaceholder("p-a"));

        await _db.DeleteAllPlaceholdersBelowPath("Box1");
        Assert.Equal(["p-b", "p-box10"], (await _db.GetAllPlaceholdersBelowPath("Box10")).Select(p => p.Identifier).Order());
        Assert.Equal(2, await _db.CountPlaceholders());
        // Deleting below a path also drops the stored hash of p-a.
        Assert.Null(await _db.GetHashForFilePlaceholder("p-a"));

        await _db.DeletePlaceholderByIdentifier("p-b");
        Assert.Null(await _db.GetPlaceholderByIdentifier("p-b"));
        await _db.DeleteAllPlaceholders();
        Assert.Equal(0, await _db.CountPlaceholders());
    }

    [Fact]
    public async Task ItemSyncStates_KeepOneStatePerPath_AndFilterByStateAndPath()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        await _db.InsertOrUpdateItemSyncState(Path.Join("Box1", "a.txt"), SyncErrorState.UploadError);
        // Same path again: the state is replaced, not added, so a.txt ends as UploadRequired.
        await _db.InsertOrUpdateItemSyncState(Path.Join("Box1", "a.txt"), SyncErrorState.UploadRequired);
        await _db.InsertOrUpdateItemSyncState("Box1", SyncErrorState.ERROR_UNKNOWN);
        await _db.InsertOrUpdateItemSyncState(Path.Join("Box10", "b.txt"), SyncErrorState.UploadRequired);

        Assert.Equal(3, (await _db.GetAllItemSyncStates()).Count());
        // a.txt and b.txt, both UploadRequired.
        Assert.Equal(2, (await _db.GetAllItemSyncStates(SyncErrorState.UploadRequired)).Count());
        // The only UploadError was overwritten above.
        Assert.Empty(await _db.GetAllItemSyncStates(SyncErrorState.UploadError));
        // "Box1" and "Box1/a.txt"; Box10 is not under Box1.
        Assert.Equal(2, (await _db.GetAllItemSyncStatesBelowPath("Box1")).Count());

        await _db.DeleteAllItemSyncStatesBelowPath("Box1");
        Assert.Equal(Path.Join("Box10", "b.txt"), Assert.Single(await _db.GetAllItemSyncStates()).RelativePath);
        await _db.DeleteAllItemSyncStates();
        Assert.Empty(await _db.GetAllItemSyncStates());
    }

    [Fact]
    public async Task AppSettings_AreReplacedPerKey_AndReadOnlyWithTheirType()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        await _db.UpdateAppSetting("Theme", "System.String", "Dark");
        // The second write replaces the value for the same key.
        await _db.UpdateAppSetting("Theme", "System.String", "Light");

        Assert.Equal("Light", await _db.ReadAppSetting("Theme", "System.String"));
        // A value is read only with the type it was stored under; any other type gives null.
        Assert.Null(await _db.ReadAppSetting("Theme", "System.Int32"));
        Assert.Null(await _db.ReadAppSetting("Missing", "System.String"));
    }

    [Fact]
    public async Task Users_AreUpsertedAndTheLatestUpdatedIsFound()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        Assert.Null(await _db.GetLatestUser());
        await _db.InsertOrUpdateUser(User(Host, "sso-1"));
        await _db.InsertOrUpdateUser(User(OtherHost, "sso-2"));
        // OtherHost was written last, so it is the latest user.
        Assert.Equal(OtherHost, (await _db.GetLatestUser())!.DrabevexHostKey);

        // Writing Host again updates it rather than adding a third row, and makes it the latest.
        await _db.InsertOrUpdateUser(User(Host, "sso-3"));
        Assert.Equal(Host, (await _db.GetLatestUser())!.DrabevexHostKey);
        Assert.Equal(2, (await _db.GetAllUsers()).Count());
        Assert.Equal("sso-3", await _db.GetUsersSsoUrl(Host));
        // The logout URL is the SSO URL plus "/logout", as the User factory sets it.
        Assert.Equal("sso-3/logout", await _db.GetUsersSsoUrlLogout(Host));
        Assert.Equal("name-127.0.0.1:5001", (await _db.GetUser(Host))!.UserName);
    }

    [Fact]
    public async Task Deletes_RemoveABoxWithItsContent_AndAnAccount()
    {
        _db.EnsureDbExistsAndIsMigratedToLatest();
        await _db.InsertOrUpdateBox(Box("b1", "Box1"));
        await _db.InsertOrUpdateFolders([Folder("root", null), Folder("sub", "root")]);
        await _db.InsertOrUpdateFiles([FileItem("f1", "root", 1), FileItem("f2", "sub", 2), FileItem("f3", "sub", 3)]);
        // The same box id under the other user must survive deletes done for Host.
        await _db.InsertOrUpdateBox(Box("b1", "Box1", OtherHost));
        await _db.InsertOrUpdateUser(User(Host, "sso"));

        await _db.DeleteFiles([FileItem("f1", "root", 1)]);
        Assert.Null(await _db.GetFileByKey(Host, "f1"));
        // Deleting sub also removes f2 and f3 inside it, so no files remain and only root is left.
        await _db.DeleteFolders([Folder("sub", "root")]);
        Assert.Empty(await _db.GetAllFilesByBox("b1", Host));
        Assert.Equal("root", Assert.Single(await _db.GetAllFoldersForBox("b1", Host)).DrabevexId);

        // Deleting the box also removes its root folder, while OtherHost's b1 stays.
        await _db.DeleteBox(Host, "b1");
        Assert.Null(await _db.GetBoxByKey(Host, "b1"));
        Assert.Null(await _db.GetFolderByKey(Host, "root"));
        Assert.NotNull(await _db.GetBoxByKey(OtherHost, "b1"));

        await _db.DeleteUser(Host);
        Assert.Null(await _db.GetUser(Host));
        Assert.Null(await _db.GetUsersSsoUrl(Host));
    }

    /// <summary>
    /// Defaults to Host and a root folder id of "root", which the content tests rely on.
    /// </summary>
    private static BoxModel Box(string id, string name, DrabevexHostKey? host = null) => new()
    {
        DrabevexHostKey = host ?? Host, DrabevexId = id, Name = name, OriginalName = name, BoxType = BoxType.Dataroom,
        LastContentChangedAt = DateTime.UtcNow, Bytes = 1, RootFolderId = "root", SelectedForSync = true
    };

    /// <summary>
    /// Every folder belongs to box b1 and takes its id as its name.
    /// </summary>
    private static FolderModel Folder(string id, string? parentId) => new()
    {
        DrabevexHostKey = Host, DrabevexId = id, Name = id, DrabevexBoxId = "b1", ParentFolderId = parentId
    };

    private static FileModel FileItem(string id, string parentId, long size) => new()
    {
        DrabevexHostKey = Host, DrabevexId = id, Name = id, ParentFolderId = parentId, Size = size
    };

    /// <summary>
    /// ParentId defaults to "parent", so box placeholders pass null explicitly.
    /// </summary>
    private static PlaceholderModel Placeholder(string id, string path, PlaceholderTargetType type, string? parentId = "parent", bool needsSync = false) => new()
    {
        Identifier = id, RelativePathToTarget = path, PlaceholderTargetType = type, ParentId = parentId,
        LastContentChangedAt = DateTime.UtcNow, NeedsSync = needsSync
    };

    private static UserModel User(DrabevexHostKey host, string ssoUrl) => new()
    {
        DrabevexHostKey = host, UserName = "name-" + host.HostName, UserNickName = "nick", SsoUrl = ssoUrl, SsoUrlLogout = ssoUrl + "/logout"
    };
}
