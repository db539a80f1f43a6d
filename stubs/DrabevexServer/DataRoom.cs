// Stand-in for the data-room server's back end: users, sessions, second factors (SMS code, TOTP,
// login card), boxes, folders and files, held in memory and seeded from seed.json. Every change
// moves the box's contentLastChangedAt/contentSize and notifies the websockets of the box's members.
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace DrabevexServer;

/// <summary>A failed call: HTTP status plus the error code the client reads.</summary>
public sealed class ApiError(int status, string code, string message, object[]? details = null) : Exception(message)
{
    public int Status { get; } = status;
    public string Code { get; } = code;
    public object[] Details { get; } = details ?? [];
}

public sealed class User
{
    public string Id { get; set; } = "";
    public string Username { get; set; } = "";
    public string Password { get; set; } = "";
    public string Nick { get; set; } = "";
    public string? Phone { get; set; }
    public List<string> SecondFactors { get; set; } = [];
    public string? TotpSecret { get; set; }
    public List<string> LoginCard { get; set; } = [];
    public bool Sso { get; set; }
    internal int FailedLogins;
}

public sealed class Validity
{
    public DateTimeOffset StartedAt { get; set; }
    public DateTimeOffset EndAt { get; set; }
}

public sealed class SeedItem
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string? Content { get; set; }
    public List<SeedItem> Items { get; set; } = [];
}

public sealed class Box
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public string Type { get; set; } = "DATAROOM";
    public string RootFolderId { get; set; } = "";
    public List<string> Members { get; set; } = [];
    public DateTimeOffset CreatedAt { get; set; }
    public DateTimeOffset? ScheduledDeletionAt { get; set; }
    public Validity? AccessValidityInterval { get; set; }
    public List<SeedItem> Items { get; set; } = [];
    public DateTimeOffset ContentLastChangedAt { get; set; }
    public long ContentSize { get; set; }
}

public sealed class Seed
{
    public string SsoCompany { get; set; } = "acme";
    public int MaxPageSize { get; set; } = 1000;
    public int MaxFailedLogins { get; set; } = 5;
    public List<User> Users { get; set; } = [];
    public List<Box> Boxes { get; set; } = [];
}

/// <summary>A folder (Content null) or a file in a box.</summary>
public sealed class Node
{
    public required string Id, BoxId, Name;
    public string? ParentId;
    public DateTimeOffset CreatedAt = DateTimeOffset.UtcNow;
    public byte[]? Content;
    public bool IsFolder => Content == null;
}

public sealed class DataRoom
{
    // Node event codes the client's notification enum carries (folder 1-4, file 11-14, 19 replace).
    public const int FolderCreate = 1, FolderDelete = 2, FolderRename = 3, FolderMove = 4;
    public const int FileCreate = 11, FileDelete = 12, FileRename = 13, FileMove = 14, FileReplace = 19;
    private const int BoxChangeGeneric = 10;
    private static readonly char[] InvalidNameChars = ['<', '>', ':', '"', '/', '\\', '|', '?', '*'];

    private readonly object _lock = new();
    private readonly Seed _seed;
    private readonly TextWriter _console;
    private readonly Dictionary<string, Box> _boxes = [];
    private readonly Dictionary<string, Node> _nodes = [];
    private readonly Dictionary<string, (User User, bool Sso)> _sessions = [];
    private readonly Dictionary<string, User> _pending = [];
    private readonly Dictionary<string, string> _smsCodes = [];
    private readonly List<(User User, WebSocket Socket, SemaphoreSlim Gate)> _sockets = [];
    private long _sequence;

    public DataRoom(string seedPath, TextWriter console)
    {
        _console = console;
        _seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), JsonSerializerOptions.Web)!;
        foreach (var box in _seed.Boxes)
        {
            _boxes[box.Id] = box;
            AddTree(box, null, new SeedItem { Id = box.RootFolderId, Name = box.Name, Items = box.Items });
            box.ContentLastChangedAt = box.CreatedAt;
            box.ContentSize = BoxSize(box.Id);
        }
    }

    public string SsoCompany => _seed.SsoCompany;
    public int MaxPageSize => _seed.MaxPageSize;

    private void AddTree(Box box, string? parentId, SeedItem item)
    {
        _nodes[item.Id] = new Node { Id = item.Id, BoxId = box.Id, ParentId = parentId, Name = item.Name, CreatedAt = box.CreatedAt,
            Content = item.Content == null ? null : Encoding.UTF8.GetBytes(item.Content) };
        foreach (var child in item.Items) AddTree(box, item.Id, child);
    }

    // ---- sign-in ----

    /// <summary>
    /// Password login, with the second factor when verifyToken is given. Returns ("SESSION", token)
    /// or, when the user still has to give a code, ("PENDING", token) together with the factors.
    /// </summary>
    public (string Cookie, string Token, User User) Login(string username, string password, string? verifyTokenType, string? verifyToken)
    {
        lock (_lock)
        {
            var user = _seed.Users.FirstOrDefault(u => u.Username == username);
            if (user != null && user.FailedLogins >= _seed.MaxFailedLogins)
                throw new ApiError(403, "BLOCKED_TOOMANY_FAILS", "Too many failed logins.");
            if (user == null || user.Password != password)
                Fail(user, "Wrong user name or password.");
            if (user!.SecondFactors.Count > 0 && verifyToken == null)
            {
                if (user.SecondFactors[0] == "PASSCODE") SendSms(user);
                var pending = NewToken();
                _pending[pending] = user;
                return ("PENDING", pending, user);
            }
            if (user.SecondFactors.Count > 0 && !CheckCode(user, verifyTokenType, verifyToken!))
                Fail(user, "Wrong verification code.");
            user.FailedLogins = 0;
            return ("SESSION", NewSession(user, false), user);
        }
    }

    private void Fail(User? user, string message)
    {
        if (user != null) user.FailedLogins++;
        throw new ApiError(401, "WRONG_CREDENTIALS", message);
    }

    /// <summary>Error details of CODE_VERIFICATION_REQUIRED: preferred and configured factors.</summary>
    public static object[] FactorDetails(User user) =>
    [
        new { name = "verification", message = "code required", preferred = new { type = user.SecondFactors[0] },
              configured = user.SecondFactors.Select(f => new { type = f }).ToArray() }
    ];

    public void ResendSms(string? pendingToken)
    {
        lock (_lock)
        {
            if (pendingToken == null || !_pending.TryGetValue(pendingToken, out var user) || !user.SecondFactors.Contains("PASSCODE"))
                throw new ApiError(401, "NO_PENDING_LOGIN", "No login waiting for an SMS code.");
            SendSms(user);
        }
    }

    private void SendSms(User user)
    {
        var code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6");
        _smsCodes[user.Id] = code;
        _console.WriteLine($"[SMS] to {user.Phone} for {user.Username}: your login code is {code}");
        _console.Flush();
    }

    /// <summary>Checks the code against the named factor, or against all of the user's factors when the type is unknown.</summary>
    private bool CheckCode(User user, string? type, string code)
    {
        var factors = user.SecondFactors.Contains(type?.ToUpperInvariant() ?? "") ? [type!.ToUpperInvariant()] : user.SecondFactors;
        foreach (var factor in factors)
        {
            if (factor == "PASSCODE" && _smsCodes.TryGetValue(user.Id, out var sms) && sms == code)
                return _smsCodes.Remove(user.Id);
            if (factor == "LOGINCARD" && user.LoginCard.Remove(code))
                return true;
            if (factor == "TOTP" && user.TotpSecret != null)
            {
                var step = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30;
                if (Enumerable.Range(-1, 3).Any(d => Totp(user.TotpSecret, step + d) == code)) return true;
            }
        }
        return false;
    }

    /// <summary>RFC 6238 code (HMAC-SHA1, 30 s, 6 digits) of a base32 secret.</summary>
    public static string Totp(string base32Secret, long step)
    {
        const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
        var key = new List<byte>();
        int buffer = 0, bits = 0;
        foreach (var c in base32Secret.TrimEnd('=').ToUpperInvariant())
        {
            buffer = (buffer << 5) | alphabet.IndexOf(c);
            if ((bits += 5) >= 8) key.Add((byte)(buffer >> (bits -= 8)));
        }
        var counter = BitConverter.GetBytes(step);
        if (BitConverter.IsLittleEndian) Array.Reverse(counter);
        var hash = HMACSHA1.HashData(key.ToArray(), counter);
        var offset = hash[^1] & 0xF;
        var value = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
        return (value % 1_000_000).ToString("D6");
    }

    /// <summary>SSO sign-in page's check: only users marked sso sign in there.</summary>
    public string? SsoLogin(string company, string username, string password)
    {
        lock (_lock)
        {
            var user = _seed.Users.FirstOrDefault(u => u.Sso && u.Username == username && u.Password == password);
            return company == _seed.SsoCompany && user != null ? NewSession(user, true) : null;
        }
    }

    private string NewSession(User user, bool sso)
    {
        var token = NewToken();
        _sessions[token] = (user, sso);
        return token;
    }

    private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24));

    public (User User, bool Sso) Session(string? token)
    {
        lock (_lock)
            return token != null && _sessions.TryGetValue(token, out var s) ? s
                : throw new ApiError(401, "NOT_AUTHENTICATED", "No valid session.");
    }

    public void EndSession(string? token)
    {
        lock (_lock) _sessions.Remove(token ?? "");
    }

    // ---- boxes and items ----

    public List<Box> Boxes(User user)
    {
        lock (_lock) return _boxes.Values.Where(b => b.Members.Contains(user.Id)).OrderBy(b => b.Name).ToList();
    }

    /// <summary>A node in a box the user belongs to, or NOT_FOUND.</summary>
    public Node Get(User user, string id, bool? folder = null)
    {
        lock (_lock)
        {
            if (_nodes.TryGetValue(id, out var node) && _boxes[node.BoxId].Members.Contains(user.Id) && (folder == null || folder == node.IsFolder))
                return node;
            throw new ApiError(404, "NOT_FOUND", $"No {(folder == false ? "file" : folder == true ? "folder" : "item")} {id}.");
        }
    }

    public List<Node> Children(Node folder)
    {
        lock (_lock) return _nodes.Values.Where(n => n.ParentId == folder.Id).OrderBy(n => !n.IsFolder).ThenBy(n => n.Name).ToList();
    }

    public long Size(Node node)
    {
        lock (_lock) return node.IsFolder ? _nodes.Values.Where(n => n.ParentId == node.Id).Sum(Size) : node.Content!.LongLength;
    }

    private long BoxSize(string boxId) => _nodes.Values.Where(n => n.BoxId == boxId && !n.IsFolder).Sum(n => n.Content!.LongLength);

    /// <summary>Upload into a folder; returns the file and the upload result the client reads.</summary>
    public async Task<(Node File, string Result)> Upload(User user, string folderId, string name, string conflictResolution, byte[] content)
    {
        Node file;
        string result;
        int nodeEvent;
        lock (_lock)
        {
            var folder = Get(user, folderId, folder: true);
            var existing = Clash(folder.Id, name, null);
            if (!Enum.TryParse<Conflict>(conflictResolution, true, out var conflict))
                throw new ApiError(400, "INVALID_PARAMETER", $"Unknown conflictResolution '{conflictResolution}'.");
            if (existing != null && (existing.IsFolder || conflict == Conflict.Error))
                throw new ApiError(409, "ITEM_ALREADY_EXISTS", $"'{name}' already exists.");
            if (existing != null)
            {
                (file, result, nodeEvent) = (existing, conflict == Conflict.Overwrite ? "OVERWRITTEN" : "SUCCESS", FileReplace);
                file.Content = content;
            }
            else
            {
                file = new Node { Id = NewId("f"), BoxId = folder.BoxId, ParentId = folder.Id, Name = CheckName(name), Content = content };
                _nodes[file.Id] = file;
                (result, nodeEvent) = ("SUCCESS", FileCreate);
            }
        }
        await Changed(file, nodeEvent);
        return (file, result);
    }

    private enum Conflict { Error, Overwrite, CreateNewVersion }

    public async Task<Node> CreateFolder(User user, string boxId, string parentId, string name)
    {
        Node folder;
        lock (_lock)
        {
            var parent = Get(user, parentId, folder: true);
            if (parent.BoxId != boxId) throw new ApiError(404, "NOT_FOUND", $"Folder {parentId} is not in box {boxId}.");
            if (Clash(parent.Id, name, null) != null) throw new ApiError(409, "ITEM_ALREADY_EXISTS", $"'{name}' already exists.");
            folder = new Node { Id = NewId("d"), BoxId = boxId, ParentId = parent.Id, Name = CheckName(name) };
            _nodes[folder.Id] = folder;
        }
        await Changed(folder, FolderCreate);
        return folder;
    }

    /// <summary>The classic API's rename and move of a file or folder (never the box's root folder).</summary>
    public async Task RenameOrMove(User user, string boxId, string itemId, string cmd, string param)
    {
        Node node;
        lock (_lock)
        {
            node = Get(user, itemId);
            if (node.BoxId != boxId || node.ParentId == null) throw new ApiError(404, "NOT_FOUND", $"No item {itemId} in box {boxId}.");
            if (cmd == "rename")
            {
                if (Clash(node.ParentId, param, node) != null) throw new ApiError(409, "ITEM_ALREADY_EXISTS", $"'{param}' already exists.");
                node.Name = CheckName(param);
            }
            else if (cmd == "move")
            {
                var target = Get(user, param, folder: true);
                for (var p = target; p != null; p = p.ParentId == null ? null : _nodes[p.ParentId])
                    if (p == node) throw new ApiError(400, "INVALID_TARGET", "A folder cannot move into itself.");
                if (target.BoxId != boxId) throw new ApiError(400, "INVALID_TARGET", "Moves stay inside one box.");
                if (Clash(target.Id, node.Name, node) != null) throw new ApiError(409, "ITEM_ALREADY_EXISTS", $"'{node.Name}' already exists.");
                node.ParentId = target.Id;
            }
            else throw new ApiError(400, "INVALID_COMMAND", $"Unknown cmd '{cmd}'.");
        }
        await Changed(node, cmd == "rename" ? (node.IsFolder ? FolderRename : FileRename) : (node.IsFolder ? FolderMove : FileMove));
    }

    public async Task Delete(User user, string id, bool folder)
    {
        Node node;
        lock (_lock)
        {
            node = Get(user, id, folder);
            if (node.ParentId == null) throw new ApiError(400, "INVALID_TARGET", "A box's root folder cannot be deleted.");
            var doomed = new List<Node> { node };
            for (var i = 0; i < doomed.Count; i++) doomed.AddRange(_nodes.Values.Where(n => n.ParentId == doomed[i].Id));
            doomed.ForEach(n => _nodes.Remove(n.Id));
        }
        await Changed(node, folder ? FolderDelete : FileDelete);
    }

    private Node? Clash(string parentId, string name, Node? self) =>
        _nodes.Values.FirstOrDefault(n => n.ParentId == parentId && n != self && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));

    private static string CheckName(string name) =>
        string.IsNullOrWhiteSpace(name) || name.IndexOfAny(InvalidNameChars) >= 0 || name.Any(char.IsControl)
            ? throw new ApiError(400, "INVALID_NAME", $"'{name}' is not a valid name.") : name;

    private static string NewId(string prefix) => prefix + Guid.NewGuid().ToString("N")[..12];

    /// <summary>Moves the box's change time (strictly forward) and size, then tells every member's websocket.</summary>
    private async Task Changed(Node node, int nodeEvent)
    {
        List<(User User, WebSocket Socket, SemaphoreSlim Gate)> targets;
        string message;
        lock (_lock)
        {
            var box = _boxes[node.BoxId];
            var now = DateTimeOffset.UtcNow;
            box.ContentLastChangedAt = now > box.ContentLastChangedAt ? now : box.ContentLastChangedAt.AddMilliseconds(1);
            box.ContentSize = BoxSize(box.Id);
            message = JsonSerializer.Serialize(new { sequence = ++_sequence, boxId = box.Id, nodeId = node.Id, parentId = node.ParentId,
                boxEvent = BoxChangeGeneric, nodeEvent }, JsonSerializerOptions.Web);
            targets = _sockets.Where(s => box.Members.Contains(s.User.Id)).ToList();
        }
        foreach (var target in targets) await Send(target.Socket, target.Gate, message);
    }

    // ---- websocket ----

    /// <summary>Serves one client socket: PING gets PONG, until the client closes it.</summary>
    public async Task Serve(User user, WebSocket socket, CancellationToken ct)
    {
        var entry = (user, socket, new SemaphoreSlim(1));
        lock (_lock) _sockets.Add(entry);
        try
        {
            var buffer = new byte[1024];
            while (socket.State == WebSocketState.Open)
            {
                var received = await socket.ReceiveAsync(buffer, ct);
                if (received.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, ct);
                    break;
                }
                if (Encoding.UTF8.GetString(buffer, 0, received.Count).Trim().Equals("PING", StringComparison.OrdinalIgnoreCase))
                    await Send(socket, entry.Item3, "PONG");
            }
        }
        catch (Exception e) when (e is WebSocketException or OperationCanceledException) { }
        finally
        {
            lock (_lock) _sockets.Remove(entry);
        }
    }

    private static async Task Send(WebSocket socket, SemaphoreSlim gate, string text)
    {
        await gate.WaitAsync();
        try
        {
            if (socket.State == WebSocketState.Open)
                await socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (WebSocketException) { }
        finally { gate.Release(); }
    }
}
