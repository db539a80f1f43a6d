using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Drabevex.Api.Services;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using DRABEVEX.Services.Core.DTO.Json;
using DrabevexServer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;

namespace Drabevex.Tests.Api;

/// <summary>
/// The REST client (003) as the program registers it (002 Program.cs), against the data-room
/// stand-in started on a free loopback port. Seeded: alice (password), bob (SMS/TOTP/login card),
/// box b1 shared by both with root r1 = {d1 Contracts/{f2 offer.txt}, f1 readme.txt}; pages of 2.
/// </summary>
public sealed class RestApiServiceTests : IDisposable
{
    private readonly StringWriter _serverConsole = new();
    private readonly DrabevexServerHost _server;
    private readonly Dictionary<DrabevexHostKey, DrabevexConnection> _connections = [];
    private readonly string _folder = Directory.CreateTempSubdirectory("drabevex-api-").FullName;
    private readonly IDrabevexConnectionFactory _factory;
    private readonly IRestApiService _api;
    private Action? _beforeEachRequest;

    public RestApiServiceTests()
    {
        _server = DrabevexServerHost.Start(0, console: TextWriter.Synchronized(_serverConsole));
        var connections = Substitute.For<IServerAndUserConnectionService>();
        connections.GetConnection(Arg.Any<DrabevexHostKey>()).Returns(ci => _connections.GetValueOrDefault(ci.Arg<DrabevexHostKey>()));
        var tokenSources = Substitute.For<ICancellationTokenSourceFactory>();
        tokenSources.Create(Arg.Any<TimeSpan>()).Returns(ci =>
        {
            _beforeEachRequest?.Invoke();
            return new CancellationTokenSource(ci.Arg<TimeSpan>());
        });

        var services = new ServiceCollection();
        services.AddSingleton<ILogger>(NullLogger.Instance);
        services.AddSingleton(Substitute.For<IAppSettingsService>());
        services.AddSingleton(connections);
        services.AddSingleton(tokenSources);
        services.AddSingleton<IRestApiService, RestApiService>();
        services.AddTransient<IDrabevexConnectionFactory, DrabevexConnectionFactory>();
        var provider = services.BuildServiceProvider();
        _factory = provider.GetRequiredService<IDrabevexConnectionFactory>();
        _api = provider.GetRequiredService<IRestApiService>();
    }

    public void Dispose()
    {
        _server.Dispose();
        Directory.Delete(_folder, true);
    }

    /// <summary>Password login, then the configuration call and storing the connection under (host, user id), as AuthenticationService does.</summary>
    private async Task<DrabevexHostKey> SignIn(string user, string password, string? code = null)
    {
        var connection = _factory.Create(_server.HostName);
        var login = await _api.Login(connection, user, password, default);
        if (code != null)
        {
            Assert.Equal(LoginResultRestApi.VALIDATION_REQUIRED, login.ApiResult);
            Assert.Equal(LoginResultRestApi.Successful, await _api.LoginWithVerificationCode(connection, user, password, LoginValidationType.LOGINCARD, code, default));
        }
        else Assert.Equal(LoginResultRestApi.Successful, login.ApiResult);
        var key = connection.DrabevexHostKey = connection.DrabevexHostKey with { UserId = (await _api.GetConfiguration(connection, default)).Id };
        _connections[key] = connection;
        return key;
    }

    private string LastSmsCode() => Regex.Matches(_serverConsole.ToString(), @"code is (\d{6})").Last().Groups[1].Value;

    private string LocalFile(string name, string content)
    {
        var path = Path.Combine(_folder, name);
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public async Task PasswordLogin_Configuration_PagedBoxes_Logout()
    {
        var alice = await SignIn("alice", "alice-pw");
        var connection = _connections[alice];
        var configuration = await _api.GetConfiguration(connection, default);
        Assert.Equal(("u1alice", "Alice", ""), (configuration.Id, configuration.Nick, configuration.LogoutUri));

        var boxes = await _api.GetBoxes(alice, default);
        Assert.True(boxes.Successful);
        Assert.Equal(["b2", "b3", "b1"], boxes.Boxes.Select(b => b.DrabevexId));
        var board = boxes.Boxes.Single(b => b.DrabevexId == "b3");
        Assert.Equal((BoxType.ExpiringPrivacy, new DateTime(2030, 6, 30)), (board.BoxType, board.ExpiresAt));
        var projects = boxes.Boxes.Single(b => b.DrabevexId == "b1");
        Assert.Equal((BoxType.Dataroom, "r1", 45L), (projects.BoxType, projects.RootFolderId, projects.Bytes));

        Assert.True(await _api.Logout(connection, default));
        Assert.Null(await _api.GetConfiguration(connection, default));
        Assert.False((await _api.GetBoxes(alice, default)).Successful);
    }

    [Fact]
    public async Task SecondFactorLogin_WithResentSmsCode()
    {
        var connection = _factory.Create(_server.HostName);
        var login = await _api.Login(connection, "bob", "bob-pw", default);
        Assert.Equal(LoginResultRestApi.VALIDATION_REQUIRED, login.ApiResult);
        Assert.Equal(LoginValidationType.PASSCODE, login.PreferredValidationType);
        Assert.Equal([LoginValidationType.PASSCODE, LoginValidationType.TOTP, LoginValidationType.LOGINCARD], login.ConfiguredValidationTypes);
        var firstCode = LastSmsCode();

        Assert.True(await _api.ResendSms(connection, default));
        Assert.Equal(2, Regex.Matches(_serverConsole.ToString(), "code is").Count);
        Assert.Equal(LoginResultRestApi.INVALID_CREDENTIALS, await _api.LoginWithVerificationCode(connection, "bob", "bob-pw", LoginValidationType.PASSCODE, "wrong", default));
        Assert.Equal(LoginResultRestApi.Successful, await _api.LoginWithVerificationCode(connection, "bob", "bob-pw", LoginValidationType.PASSCODE, LastSmsCode(), default));
        Assert.Equal("u2bob", (await _api.GetConfiguration(connection, default)).Id);
        Assert.False(await _api.ResendSms(_factory.Create(_server.HostName), default));
    }

    [Fact]
    public async Task SsoLogin_WithBrowserCookies_AndSsoLogout()
    {
        // The sign-in page in a browser: the form post sets the session cookie that LoginView hands over.
        var browserCookies = new System.Net.CookieContainer();
        using var browser = new HttpClient(new HttpClientHandler { CookieContainer = browserCookies });
        var page = await browser.GetStringAsync($"https://{_server.HostName}/acme");
        Assert.Contains("action=\"/sso/login\"", page);
        Assert.Empty(browserCookies.GetAllCookies());
        await browser.PostAsync($"https://{_server.HostName}/sso/login",
            new FormUrlEncodedContent(new Dictionary<string, string> { ["company"] = "acme", ["username"] = "carol", ["password"] = "carol-pw" }));

        var connection = _factory.CreateWithCookies(_server.HostName, browserCookies.GetAllCookies());
        var configuration = await _api.GetConfiguration(connection, default);
        Assert.Equal(("u3carol", $"https://{_server.HostName}/sso/logout"), (configuration.Id, configuration.LogoutUri));
        Assert.True(await _api.LogoutFromSsoSession(connection, configuration.LogoutUri!, default));
        Assert.Null(await _api.GetConfiguration(connection, default));
    }

    [Fact]
    public async Task WrongCredentials_UntilBlocked()
    {
        var connection = _factory.Create(_server.HostName);
        Assert.Equal(LoginResultRestApi.INVALID_CREDENTIALS, (await _api.Login(connection, "nobody", "x", default)).ApiResult);
        for (var i = 0; i < 5; i++)
            Assert.Equal(LoginResultRestApi.INVALID_CREDENTIALS, (await _api.Login(connection, "alice", "wrong", default)).ApiResult);
        Assert.Equal(LoginResultRestApi.BLOCKED, (await _api.Login(connection, "alice", "alice-pw", default)).ApiResult);
    }

    [Fact]
    public async Task BoxContent_Download_Upload_CreateFolder_Rename_Move_Notify()
    {
        var alice = await SignIn("alice", "alice-pw");
        var bob = await SignIn("bob", "bob-pw", code: "A1-4711");
        var socket = _connections[alice].ClientWebSocketWrapper;
        await socket.ConnectAsync(new Uri($"wss://{_server.HostName}/notification"), default);
        await socket.SendAsync(Encoding.UTF8.GetBytes("PING"), WebSocketMessageType.Text, true, default);
        Assert.Equal("PONG", await Receive(socket));

        var root = await _api.GetFolderContent(alice, "b1", "r1", default);
        Assert.Equal((FolderContentResultRestApi.Successful, "Projects"), (root.ResultRestApi, root.RootFolder!.Name));
        Assert.Equal(["d1"], root.Items.folders.Select(f => f.DrabevexId));
        Assert.Equal([("f1", "readme.txt", 28L)], root.Items.files.Select(f => (f.DrabevexId, f.Name, f.Size)));
        var download = await _api.Download(alice, "f1", 28, default);
        Assert.True(download.Successful);
        Assert.Equal("Welcome to the Projects box.", await new StreamReader(download.ContentStream!).ReadToEndAsync());
        var before = (await _api.GetBoxes(alice, default)).Boxes.Single(b => b.DrabevexId == "b1");

        // Bob uploads a new file into the shared box: alice is told.
        var local = LocalFile("plan ä+&.txt", "first");
        var uploaded = await _api.Upload(bob, "b1", "r1", local, UploadConflictResolution.Error, default);
        Assert.Equal(("plan ä+&.txt", 5L), (uploaded!.Name, uploaded.Size));
        var message = JsonSerializer.Deserialize<DrabevexWebSocketMessage>(await Receive(socket),
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } })!;
        Assert.Equal(("b1", uploaded.DrabevexId, NodeEvent.FILE_CREATE, BoxEvent.CHANGE_GENERIC), (message.BoxId, message.NodeId, message.NodeEvent, message.BoxEvent));

        // The same name again: refused as new, taken as overwrite under the same id.
        Assert.Null(await _api.Upload(bob, "b1", "r1", local, UploadConflictResolution.Error, default));
        File.WriteAllText(local, "second version");
        Assert.Equal(uploaded.DrabevexId, (await _api.Upload(alice, "b1", "r1", local, UploadConflictResolution.Overwrite, default))!.DrabevexId);
        Assert.Equal("second version", await new StreamReader((await _api.Download(bob, uploaded.DrabevexId, 14, default)).ContentStream!).ReadToEndAsync());
        var after = (await _api.GetBoxes(alice, default)).Boxes.Single(b => b.DrabevexId == "b1");
        Assert.True(after.LastContentChangedAt > before.LastContentChangedAt);
        Assert.Equal(before.Bytes + 14, after.Bytes);

        // A new folder, a name taken twice, then the file renamed and moved into it.
        var folder = await _api.CreateFolder(alice, "b1", "r1", "Neuer Ördner & co", default);
        Assert.Equal(("Neuer Ördner & co", "b1", "r1"), (folder!.Name, folder.DrabevexBoxId, folder.ParentFolderId));
        Assert.Null(await _api.CreateFolder(alice, "b1", "r1", "neuer ördner & co", default));
        Assert.True(await _api.RenameItem(alice, "b1", uploaded.DrabevexId, "plan 2 = final.txt", default));
        Assert.False(await _api.RenameItem(alice, "b1", "f1", "Plan 2 = FINAL.txt", default));
        Assert.True(await _api.MoveItem(alice, "b1", uploaded.DrabevexId, folder.DrabevexId, default));
        Assert.False(await _api.MoveItem(alice, "b1", "d1", "d1", default));

        var moved = await _api.GetFolderContent(alice, "b1", folder.DrabevexId, default);
        Assert.Equal([(uploaded.DrabevexId, "plan 2 = final.txt", folder.DrabevexId)], moved.Items.files.Select(f => (f.DrabevexId, f.Name, f.ParentFolderId)));
        root = await _api.GetFolderContent(alice, "b1", "r1", default);
        Assert.Equal(2, root.Items.folders.Count());

        var missing = await _api.GetFolderContent(alice, "b1", "nope", default);
        Assert.Equal(FolderContentResultRestApi.UNDEFINED, missing.ResultRestApi);
        Assert.False((await _api.Download(bob, "f3", 8, default)).Successful);
    }

    [Fact]
    public async Task Upload_WhoseFileGrowsWhileSending_IsNotTaken()
    {
        var alice = await SignIn("alice", "alice-pw");
        var local = LocalFile("growing.log", "12345");
        _beforeEachRequest = () => File.AppendAllText(local, "678");
        Assert.Null(await _api.Upload(alice, "b2", "r2", local, UploadConflictResolution.Error, default));
        _beforeEachRequest = null;
        // The server took what was sent; the client refused it only for the size it reported.
        var sent = (await _api.GetFolderContent(alice, "b2", "r2", default)).Items.files.Single(f => f.Name == "growing.log");
        Assert.Equal(8, sent.Size);
    }

    private static async Task<string> Receive(IClientWebSocketWrapper socket)
    {
        var buffer = new byte[1024];
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        var received = await socket.ReceiveAsync(buffer, timeout.Token);
        return Encoding.UTF8.GetString(buffer, 0, received.Count);
    }
}
