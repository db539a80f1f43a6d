/*
 * Drives the REST client service against the server run by the test host. SignIn goes through the
 * authentication service, which stores the session under a host key. Later calls pass either that
 * key or the connection looked up from it. Each test builds and disposes its own TestHost, so no
 * server state carries over between tests. The tests cover sign-in and logout, SSO cookies,
 * blocking after failed logins, box and folder content, uploads with conflict handling, websocket
 * notifications, and an upload whose file grows while it is being sent, which uses a substituted
 * token-source factory.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Tests.Support;
using DRABEVEX.Services.Core.DTO.Json;
using Microsoft.Extensions.DependencyInjection;
using NSubstitute;

namespace Drabevex.Tests.Api;

/// <summary>
/// The REST client (003) as the program's host builds it (TestHost), against the data-room
/// stand-in. Seeded: alice (password), bob (SMS/TOTP/login card), box b1 shared by both with
/// root r1 = {d1 Contracts/{f2 offer.txt}, f1 readme.txt}; pages of 2.
/// </summary>
public class RestApiServiceTests
{
    /// <summary>
    /// The null-forgiving operator only quiets the compiler: a key with no stored connection yields
    /// null here, and the test fails at the first use.
    /// </summary>
    private static DrabevexConnection Connection(TestHost h, DrabevexHostKey key) => h.Get<IServerAndUserConnectionService>().GetConnection(key)!;

    /// <summary>Signs in through AuthenticationService, which keeps the connection under (host, user id).</summary>
    private static async Task<DrabevexHostKey> SignIn(TestHost h, string user, string password, string? loginCardCode = null)
    {
        var auth = h.Get<IAuthenticationService>();
        var result = await auth.Authenticate(h.HostName, user, password, default);
        // For a second factor the first result is replaced, so only the final result is asserted,
        // and the first call's outcome is never checked.
        if (loginCardCode != null)
            result = await auth.Authenticate2ndFactor(h.HostName, user, password, LoginValidationType.LOGINCARD, loginCardCode, default);
        Assert.Equal(LoginResultRestApi.Successful, result.LoginResult);
        return result.DrabevexHostKey;
    }

    /// <summary>
    /// Writes below the host's AppData folder and overwrites a file that is already there, so a
    /// test can change the content under the same path.
    /// </summary>
    private static string LocalFile(TestHost h, string name, string content)
    {
        var path = Path.Join(h.AppData, name);
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public async Task PasswordLogin_Configuration_PagedBoxes_Logout()
    {
        await using var h = new TestHost();
        var api = h.Get<IRestApiService>();
        var alice = await SignIn(h, "alice", "alice-pw");
        var connection = Connection(h, alice);
        var configuration = await api.GetConfiguration(connection, default);
        // A password session has an empty LogoutUri; only the SSO test below expects a real one.
        Assert.Equal(("u1alice", "Alice", ""), (configuration.Id, configuration.Nick, configuration.LogoutUri));

        var boxes = await api.GetBoxes(alice, default);
        Assert.True(boxes.Successful);
        // Pages hold two boxes, so three boxes take two requests. The expected order is not sorted
        // by id, so GetBoxes must join the pages in the order they arrive.
        Assert.Equal(["b2", "b3", "b1"], boxes.Boxes.Select(b => b.DrabevexId));
        var board = boxes.Boxes.Single(b => b.DrabevexId == "b3");
        Assert.Equal((BoxType.ExpiringPrivacy, new DateTime(2030, 6, 30)), (board.BoxType, board.ExpiresAt));
        var projects = boxes.Boxes.Single(b => b.DrabevexId == "b1");
        Assert.Equal((BoxType.Dataroom, "r1", 45L), (projects.BoxType, projects.RootFolderId, projects.Bytes));

        // After logout the key-based GetBoxes fails as well, so the session reached through the
        // key has ended too.
        Assert.True(await api.Logout(connection, default));
        Assert.Null(await api.GetConfiguration(connection, default));
        Assert.False((await api.GetBoxes(alice, default)).Successful);
    }

    [Fact]
    public async Task SsoSession_FromBrowserCookies_HasItsLogoutUri()
    {
        await using var h = new TestHost();
        var api = h.Get<IRestApiService>();
        // The form post of the sign-in page sets the session cookie that LoginView hands over.
        var browserCookies = new System.Net.CookieContainer();
        // Disposing the browser client leaves its cookies in browserCookies; the sign-in response
        // is not checked, and the configuration assertion later proves that the cookie worked.
        using (var browser = new HttpClient(new HttpClientHandler { CookieContainer = browserCookies }))
            await browser.PostAsync($"https://{h.HostName}/sso/login",
                new FormUrlEncodedContent(new Dictionary<string, string> { ["company"] = "acme", ["username"] = "carol", ["password"] = "carol-pw" }));

        // The connection is built straight from the cookies, without AuthenticationService, so no
        // host key exists and every call takes the connection.
        var connection = h.Get<IDrabevexConnectionFactory>().CreateWithCookies(h.HostName, browserCookies.GetAllCookies());
        var configuration = await api.GetConfiguration(connection, default);
        Assert.Equal(("u3carol", $"https://{h.HostName}/sso/logout"), (configuration.Id, configuration.LogoutUri));
        // Logout goes to the URI the server reported in the configuration; afterwards the
        // configuration can no longer be read.
        Assert.True(await api.LogoutFromSsoSession(connection, configuration.LogoutUri!, default));
        Assert.Null(await api.GetConfiguration(connection, default));
    }

    [Fact]
    public async Task WrongCredentials_UntilBlocked_AndNoSmsWithoutPendingLogin()
    {
        await using var h = new TestHost();
        var api = h.Get<IRestApiService>();
        var factory = h.Get<IDrabevexConnectionFactory>();
        var connection = factory.Create(h.HostName);
        // Five wrong passwords in a row: the sixth attempt is refused as BLOCKED even though its
        // password is correct.
        for (var i = 0; i < 5; i++)
            Assert.Equal(LoginResultRestApi.INVALID_CREDENTIALS, (await api.Login(connection, "alice", "wrong", default)).ApiResult);
        Assert.Equal(LoginResultRestApi.BLOCKED, (await api.Login(connection, "alice", "alice-pw", default)).ApiResult);
        // A fresh connection has no pending login, so there is nothing to resend an SMS for.
        Assert.False(await api.ResendSms(factory.Create(h.HostName), default));
    }

    [Fact]
    public async Task BoxContent_Download_Upload_CreateFolder_Rename_Move_Notify()
    {
        await using var h = new TestHost();
        var api = h.Get<IRestApiService>();
        var alice = await SignIn(h, "alice", "alice-pw");
        var bob = await SignIn(h, "bob", "bob-pw", loginCardCode: "A1-4711");
        // Running continuations asynchronously keeps the test's continuation off the thread that
        // raises the websocket event.
        var notified = new TaskCompletionSource<DrabevexWebSocketMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
        h.Get<IWebSocketService>().ServerNotificationReceived += (_, e) =>
        {
            // Only alice's events count; TrySetResult ignores later notifications, such as those
            // from the overwrite, instead of throwing.
            if (e.DrabevexHostKey == alice) notified.TrySetResult(e.Message);
            return Task.CompletedTask;
        };

        var root = await api.GetFolderContent(alice, "b1", "r1", default);
        Assert.Equal((FolderContentResultRestApi.Successful, "Projects"), (root.ResultRestApi, root.RootFolder!.Name));
        Assert.Equal(["d1"], root.Items.folders.Select(f => f.DrabevexId));
        Assert.Equal([("f1", "readme.txt", 28L)], root.Items.files.Select(f => (f.DrabevexId, f.Name, f.Size)));
        // 28 is the expected size: "Welcome to the Projects box." has 28 characters.
        var download = await api.Download(alice, "f1", 28, default);
        Assert.True(download.Successful);
        Assert.Equal("Welcome to the Projects box.", await new StreamReader(download.ContentStream!).ReadToEndAsync());
        // Snapshot of b1, compared after the overwrite to check the change time and the byte
        // total.
        var before = (await api.GetBoxes(alice, default)).Boxes.Single(b => b.DrabevexId == "b1");

        // Bob uploads a new file into the shared box: alice is told through the program's websocket service.
        var local = LocalFile(h, "plan ä+&.txt", "first");
        var uploaded = await api.Upload(bob, "b1", "r1", local, UploadConflictResolution.Error, default);
        Assert.Equal(("plan ä+&.txt", 5L), (uploaded!.Name, uploaded.Size));
        // Fails with a timeout if no notification arrives within 10 seconds.
        var message = await notified.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal(("b1", uploaded.DrabevexId, NodeEvent.FILE_CREATE, BoxEvent.CHANGE_GENERIC), (message.BoxId, message.NodeId, message.NodeEvent, message.BoxEvent));

        // The same name again: refused as new, taken as overwrite under the same id.
        Assert.Null(await api.Upload(bob, "b1", "r1", local, UploadConflictResolution.Error, default));
        File.WriteAllText(local, "second version");
        // Overwrite keeps the file id even when another user sends it.
        Assert.Equal(uploaded.DrabevexId, (await api.Upload(alice, "b1", "r1", local, UploadConflictResolution.Overwrite, default))!.DrabevexId);
        // 14 is the new length of "second version".
        Assert.Equal("second version", await new StreamReader((await api.Download(bob, uploaded.DrabevexId, 14, default)).ContentStream!).ReadToEndAsync());
        var after = (await api.GetBoxes(alice, default)).Boxes.Single(b => b.DrabevexId == "b1");
        Assert.True(after.LastContentChangedAt > before.LastContentChangedAt);
        // The byte total grows by 14, not 5 + 14: the overwritten version no longer counts.
        Assert.Equal(before.Bytes + 14, after.Bytes);

        // A new folder, a name taken twice, then the file renamed and moved into it.
        var folder = await api.CreateFolder(alice, "b1", "r1", "Neuer Ördner & co", default);
        Assert.Equal(("Neuer Ördner & co", "b1", "r1"), (folder!.Name, folder.DrabevexBoxId, folder.ParentFolderId));
        // The name differs only in case, including Ö against ö, and is refused, so folder names
        // clash regardless of case.
        Assert.Null(await api.CreateFolder(alice, "b1", "r1", "neuer ördner & co", default));
        Assert.True(await api.RenameItem(alice, "b1", uploaded.DrabevexId, "plan 2 = final.txt", default));
        // f1 also sits in r1, so a new name that differs only in case from the renamed upload is
        // refused.
        Assert.False(await api.RenameItem(alice, "b1", "f1", "Plan 2 = FINAL.txt", default));
        Assert.True(await api.MoveItem(alice, "b1", uploaded.DrabevexId, folder.DrabevexId, default));
        // Moving a folder into itself is refused.
        Assert.False(await api.MoveItem(alice, "b1", "d1", "d1", default));

        var moved = await api.GetFolderContent(alice, "b1", folder.DrabevexId, default);
        Assert.Equal([(uploaded.DrabevexId, "plan 2 = final.txt", folder.DrabevexId)], moved.Items.files.Select(f => (f.DrabevexId, f.Name, f.ParentFolderId)));
        root = await api.GetFolderContent(alice, "b1", "r1", default);
        // d1 plus the new folder; the uploaded file has left the root.
        Assert.Equal(2, root.Items.folders.Count());

        var missing = await api.GetFolderContent(alice, "b1", "nope", default);
        // An unknown folder gives UNDEFINED rather than an exception.
        Assert.Equal(FolderContentResultRestApi.UNDEFINED, missing.ResultRestApi);
        Assert.False((await api.Download(bob, "f3", 8, default)).Successful);
    }

    [Fact]
    public async Task Upload_WhoseFileGrowsWhileSending_IsNotTaken()
    {
        // Each request's token source runs the hook first: it grows the file once the upload has taken its size.
        Action? beforeNextRequest = null;
        // Only the Create overload that takes a timeout runs the hook. Interlocked.Exchange clears
        // it, so it fires at most once, on the first such request after it is set.
        var tokenSources = Substitute.For<ICancellationTokenSourceFactory>();
        tokenSources.Create(Arg.Any<TimeSpan>()).Returns(ci =>
        {
            Interlocked.Exchange(ref beforeNextRequest, null)?.Invoke();
            return new CancellationTokenSource(ci.Arg<TimeSpan>());
        });
        // Sources without a timeout never run the hook.
        tokenSources.Create().Returns(_ => new CancellationTokenSource());
        await using var h = new TestHost(configure: services => services.AddSingleton(tokenSources));
        var api = h.Get<IRestApiService>();
        var alice = await SignIn(h, "alice", "alice-pw");
        var local = LocalFile(h, "growing.log", "12345");
        // Set only after sign-in, so the sign-in requests cannot use it up.
        beforeNextRequest = () => File.AppendAllText(local, "678");
        Assert.Null(await api.Upload(alice, "b2", "r2", local, UploadConflictResolution.Error, default));
        // The server took what was sent; the client refused it only for the size it reported.
        var sent = (await api.GetFolderContent(alice, "b2", "r2", default)).Items.files.Single(f => f.Name == "growing.log");
        // 5 bytes written plus the 3 appended gives 8 on the server, while the client rejected the
        // upload.
        Assert.Equal(8, sent.Size);
    }
}
