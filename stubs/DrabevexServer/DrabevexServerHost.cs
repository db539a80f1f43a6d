// Stand-in for the data-room server's HTTPS front: the REST endpoints, the SSO sign-in pages and the
// /notification websocket that 003_DrabevexApi (and 009's WebSocketService) call, on 127.0.0.1.
// Start it with `dotnet run --project stubs/DrabevexServer -- --urls https://127.0.0.1:5443`, or
// in-process with DrabevexServerHost.Start(port, seedPath). Needs certs/ from make-cert.sh.
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace DrabevexServer;

public sealed class DrabevexServerHost : IAsyncDisposable, IDisposable
{
    private readonly WebApplication _app;

    private DrabevexServerHost(WebApplication app)
    {
        _app = app;
        Port = new Uri(app.Urls.First()).Port;
    }

    public int Port { get; }

    /// <summary>The client's host-name setting that points it at this server.</summary>
    public string HostName => $"127.0.0.1:{Port}";

    /// <summary>Starts the server in-process on 127.0.0.1 (port 0 picks a free one); SMS codes go to console (default stdout).</summary>
    public static DrabevexServerHost Start(int port = 0, string? seedPath = null, TextWriter? console = null)
    {
        var app = Build([], seedPath, console ?? Console.Out, quiet: true,
            (kestrel, cert) => kestrel.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
        app.StartAsync().GetAwaiter().GetResult();
        return new DrabevexServerHost(app);
    }

    public static async Task Main(string[] args)
    {
        var app = Build(args, null, Console.Out, quiet: false, (kestrel, cert) => kestrel.ConfigureHttpsDefaults(h => h.ServerCertificate = cert));
        if (app.Configuration["urls"] == null) app.Urls.Add("https://127.0.0.1:5443");
        await app.RunAsync();
    }

    public async ValueTask DisposeAsync() => await _app.DisposeAsync();

    public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();

    private static WebApplication Build(string[] args, string? seedPath, TextWriter console, bool quiet, Action<KestrelServerOptions, X509Certificate2> listen)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        if (quiet) builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var certs = FindCertDir();
        var cert = X509Certificate2.CreateFromPemFile(Path.Combine(certs, "server.crt"), Path.Combine(certs, "server.key"));
        builder.WebHost.ConfigureKestrel(k =>
        {
            k.Limits.MaxRequestBodySize = null;
            listen(k, cert);
        });
        var room = new DataRoom(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"), console);
        var app = builder.Build();
        app.UseWebSockets();
        Map(app, room);
        return app;
    }

    /// <summary>certs/ beside this project, looked for upwards from the binaries and the working folder.</summary>
    private static string FindCertDir()
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                foreach (var candidate in new[] { Path.Combine(dir.FullName, "certs"), Path.Combine(dir.FullName, "stubs", "DrabevexServer", "certs") })
                    if (File.Exists(Path.Combine(candidate, "server.crt")) && File.Exists(Path.Combine(candidate, "server.key")))
                        return candidate;
        throw new FileNotFoundException("No certs/server.crt: run stubs/DrabevexServer/make-cert.sh first.");
    }

    private record LoginBody(string? Username, string? Password, string? VerifyTokenType, string? VerifyToken);
    private record FolderBody(string? Name, string? OnExists);

    private static void Map(WebApplication app, DataRoom room)
    {
        app.Use(async (ctx, next) =>
        {
            try { await next(); }
            catch (ApiError e) { await Error(ctx, e).ExecuteAsync(ctx); }
        });

        User Me(HttpContext ctx) => room.Session(ctx.Request.Cookies["SESSION"]).User;

        // Sign-in, second factor, configuration, logout.
        app.MapPost("/api/authentication/token", (HttpContext ctx, LoginBody body) =>
        {
            var (cookie, token, user) = room.Login(body.Username ?? "", body.Password ?? "", body.VerifyTokenType, body.VerifyToken);
            SetCookie(ctx, cookie, token);
            return cookie == "SESSION" ? Results.Json(new { alias = user.Nick })
                : Error(ctx, new ApiError(401, "CODE_VERIFICATION_REQUIRED", "Verification code required.", DataRoom.FactorDetails(user)));
        });
        app.MapGet("/uiapi/AccountsAPI/v1/rest/sms/resend", (HttpContext ctx) =>
        {
            room.ResendSms(ctx.Request.Cookies["PENDING"]);
            return Results.Json(true);
        });
        app.MapGet("/uiapi/AccountsAPI/v1/rest/configuration", (HttpContext ctx) =>
        {
            var (user, sso) = room.Session(ctx.Request.Cookies["SESSION"]);
            return Results.Json(new { nick = user.Nick, id = user.Id, logoutUri = sso ? $"https://{ctx.Request.Host}/sso/logout" : "" });
        });
        app.MapDelete("/api/authentication/token", (HttpContext ctx) =>
        {
            Me(ctx);
            room.EndSession(ctx.Request.Cookies["SESSION"]);
            return Results.NoContent();
        });

        // SSO: sign-in page (sets no cookie), its form post (sets the session cookie), logout address.
        app.MapGet("/{company}", (string company) => company == room.SsoCompany ? SsoPage(company, null)
            : throw new ApiError(404, "NOT_FOUND", $"No company {company}."));
        app.MapPost("/sso/login", async (HttpContext ctx) =>
        {
            var form = await ctx.Request.ReadFormAsync();
            var token = room.SsoLogin(form["company"].ToString(), form["username"].ToString(), form["password"].ToString());
            if (token == null) return SsoPage(form["company"].ToString(), "Wrong user name or password.");
            SetCookie(ctx, "SESSION", token);
            return Results.Redirect("/sso/done");
        });
        app.MapGet("/sso/done", () => Results.Content("<html><body>Signed in.</body></html>", "text/html"));
        app.MapGet("/sso/logout", (HttpContext ctx) =>
        {
            room.EndSession(ctx.Request.Cookies["SESSION"]);
            return Results.NoContent();
        });

        // Boxes and their content.
        app.MapGet("/api/boxes", (HttpContext ctx) =>
        {
            var (page, next, limit) = Page(ctx, room.Boxes(Me(ctx)), room.MaxPageSize);
            return Results.Json(new
            {
                from = ctx.Request.Query["from"].ToString(), size = page.Count, limit, next,
                items = page.Select(b => new
                {
                    id = b.Id, name = b.Name, description = b.Description, type = b.Type, createdAt = b.CreatedAt, rootFolderId = b.RootFolderId,
                    deleteConfig = new { scheduledDeletionAt = b.ScheduledDeletionAt, warningDeletionAt = b.ScheduledDeletionAt?.AddDays(-7) },
                    contentLastChangedAt = b.ContentLastChangedAt, contentSize = b.ContentSize, accessValidityInterval = b.AccessValidityInterval
                })
            });
        });
        app.MapGet("/api/folders/{id}/items", (HttpContext ctx, string id) =>
        {
            var folder = room.Get(Me(ctx), id, folder: true);
            var (page, next, limit) = Page(ctx, room.Children(folder), room.MaxPageSize);
            return Results.Json(new
            {
                id = folder.Id, name = folder.Name, description = (string?)null, createdAt = folder.CreatedAt, parentFolderId = folder.ParentId,
                size = room.Size(folder), limit, next,
                items = page.Select(n => new
                {
                    id = n.Id, name = n.Name, description = (string?)null, createdAt = n.CreatedAt, parentFolderId = n.ParentId,
                    type = n.IsFolder ? "FOLDER" : "FILE", size = room.Size(n)
                })
            });
        });
        app.MapGet("/api/files/{id}/content", (HttpContext ctx, string id) =>
            Results.Bytes(room.Get(Me(ctx), id, folder: false).Content!, "application/octet-stream"));
        app.MapPost("/api/folders/{id}/upload", async (HttpContext ctx, string id, string? conflictResolution) =>
        {
            var user = Me(ctx);
            var name = ctx.Request.Headers["Drabevex-File-Name"].ToString();
            if (name.Length == 0) throw new ApiError(400, "INVALID_NAME", "Header Drabevex-File-Name is missing.");
            using var body = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(body);
            var (file, result) = await room.Upload(user, id, Uri.UnescapeDataString(name), conflictResolution ?? "Error", body.ToArray());
            return Results.Json(new
            {
                correlationId = Guid.NewGuid().ToString("N"),
                item = new { id = file.Id, name = file.Name, createdAt = file.CreatedAt, parentId = file.ParentId, uploadResult = result, size = file.Content!.LongLength }
            });
        });
        app.MapPost("/uiapi/BoxAPI/v1/rest/children/{boxId}/{parentId}", async (HttpContext ctx, string boxId, string parentId, FolderBody body) =>
        {
            var folder = await room.CreateFolder(Me(ctx), boxId, parentId, body.Name ?? "");
            return Results.Json(new { name = folder.Name, id = folder.Id, dateCreated = folder.CreatedAt.ToUnixTimeMilliseconds() });
        });
        app.MapPost("/webapp/rest/boxes/{boxId}/{itemId}", async (HttpContext ctx, string boxId, string itemId, string? cmd, string? param) =>
        {
            await room.RenameOrMove(Me(ctx), boxId, itemId, cmd ?? "", param ?? "");
            return Results.NoContent();
        });
        app.MapDelete("/api/files/{id}", async (HttpContext ctx, string id) =>
        {
            await room.Delete(Me(ctx), id, folder: false);
            return Results.NoContent();
        });
        app.MapDelete("/api/folders/{id}", async (HttpContext ctx, string id) =>
        {
            await room.Delete(Me(ctx), id, folder: true);
            return Results.NoContent();
        });

        // Notifications: authenticated by the session cookie.
        app.Map("/notification", async (HttpContext ctx) =>
        {
            var user = Me(ctx);
            if (!ctx.WebSockets.IsWebSocketRequest) throw new ApiError(400, "NOT_A_WEBSOCKET", "Websocket upgrade expected.");
            using var socket = await ctx.WebSockets.AcceptWebSocketAsync();
            await room.Serve(user, socket, ctx.RequestAborted);
        });
    }

    /// <summary>One page of items: "from" is the index token, the page is at most limit and the server's maximum.</summary>
    private static (List<T> Page, string? Next, int Limit) Page<T>(HttpContext ctx, List<T> all, int maxPageSize)
    {
        var query = ctx.Request.Query;
        if (!int.TryParse(query["from"].FirstOrDefault() ?? "0", out var from) || from < 0)
            throw new ApiError(400, "INVALID_PARAMETER", "from is not a page token.");
        var limit = int.TryParse(query["limit"], out var l) && l > 0 ? Math.Min(l, maxPageSize) : maxPageSize;
        var page = all.Skip(from).Take(limit).ToList();
        return (page, from + limit < all.Count ? (from + limit).ToString() : null, limit);
    }

    private static void SetCookie(HttpContext ctx, string name, string token) =>
        ctx.Response.Cookies.Append(name, token, new CookieOptions { Path = "/", Secure = true, HttpOnly = true, SameSite = SameSiteMode.Unspecified });

    /// <summary>The public API's error body, or the classic {error, payload} under /webapp.</summary>
    private static IResult Error(HttpContext ctx, ApiError e) => ctx.Request.Path.StartsWithSegments("/webapp")
        ? Results.Json(new { error = e.Code, payload = e.Message }, statusCode: e.Status)
        : Results.Json(new { correlationId = Guid.NewGuid().ToString("N"), errorCode = e.Code, occurredAt = DateTimeOffset.UtcNow, errorMessage = e.Message, details = e.Details },
            statusCode: e.Status);

    private static IResult SsoPage(string company, string? message) => Results.Content($"""
        <html><body><h1>Sign in to {WebUtility.HtmlEncode(company)}</h1><p>{WebUtility.HtmlEncode(message)}</p>
        <form method="post" action="/sso/login"><input type="hidden" name="company" value="{WebUtility.HtmlEncode(company)}">
        <input name="username" placeholder="user name"><input name="password" type="password" placeholder="password">
        <button type="submit">Sign in</button></form></body></html>
        """, "text/html");
}
