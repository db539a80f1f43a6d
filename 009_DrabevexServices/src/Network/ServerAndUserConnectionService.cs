using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Network;

public class ServerAndUserConnectionService : IServerAndUserConnectionService, IAppStateContributor
{
    /// <summary>
    /// A null UserId key stands for a host-level connection with no logged-in user.
    /// </summary>
    private readonly Dictionary<(string hostName, string? userId), DrabevexConnection> _serverAndUserConnections;
    private ILogger Logger;
    readonly IWebSocketService WebSocketService;
    
    public event AppStateContributedEventHandler? AppStateContributed;

    public ServerAndUserConnectionService(ILogger logger, IWebSocketService webSocketService)
    {
        Logger = logger;
        WebSocketService = webSocketService;
        _serverAndUserConnections = new Dictionary<(string hostName, string? userId), DrabevexConnection>();
    }
    
    /// <summary>
    /// Get list of all current connections
    /// </summary>
    /// <returns></returns>
    public IEnumerable<DrabevexConnection> GetConnections()
    {
        return _serverAndUserConnections.Values;
    }

    /// <summary>
    /// Get user connection for specified host, user
    /// </summary>
    /// <param name="drabevexHostKey"></param>
    /// <returns></returns>
    public DrabevexConnection? GetConnection(DrabevexHostKey drabevexHostKey)
    {
        // Returns null for an unknown host and user pair instead of throwing.
        if (!_serverAndUserConnections.ContainsKey((drabevexHostKey.HostName, drabevexHostKey.UserId)))
        {
            return null;
        }

        return _serverAndUserConnections[(drabevexHostKey.HostName, drabevexHostKey.UserId)];
    }

    /// <summary>
    /// Add or replace user connection
    /// </summary>
    /// <param name="connection"></param>
    public async Task AddOrReplaceUserAndServerConnection(DrabevexConnection connection, CancellationToken ct)
    {
        // Removing first clears both the host-only entry and any existing entry for this user, so
        // the Add below cannot hit a duplicate key.
        await RemoveConnection(connection.DrabevexHostKey, ct);
        // Only connections with a user get a web socket; host-only entries are stored without one.
        if (connection.DrabevexHostKey.UserId != null)
        {
            await WebSocketService.Connect(connection.DrabevexHostKey, connection.ClientWebSocketWrapper, ct);
        }
        _serverAndUserConnections.Add((connection.DrabevexHostKey.HostName, connection.DrabevexHostKey.UserId), connection);
        
        // Subscribers are notified after the dictionary has changed.
        AppStateContributed?.Invoke();
    }

    /// <summary>
    /// Remove server or user connection
    /// </summary>
    /// <param name="drabevexHostKey"></param>
    /// <param name="ct"></param>
    public async Task RemoveConnection(DrabevexHostKey drabevexHostKey, CancellationToken ct)
    {
        // If host is already connected, remove it to rerun the authentication routine
        if (_serverAndUserConnections.ContainsKey((drabevexHostKey.HostName, null)))
        {
            // Disconnect web socket for existing connection
            var existingConnection = _serverAndUserConnections[(drabevexHostKey.HostName, null)];

            // A user connection also drops the host-only entry for the same host.
            await WebSocketService.Disconnect(existingConnection.ClientWebSocketWrapper, ct);
            Logger.LogInformation("Logout on '{HostName}' done.", drabevexHostKey.HostName);
            _serverAndUserConnections.Remove((drabevexHostKey.HostName, null));
        }

        // If host is already connected, remove it to rerun the authentication routine
        if (_serverAndUserConnections.ContainsKey((drabevexHostKey.HostName, drabevexHostKey.UserId)))
        {
            // Disconnect web socket for existing connection
            var existingConnection = _serverAndUserConnections[(drabevexHostKey.HostName, drabevexHostKey.UserId)];
            
            await WebSocketService.Disconnect(existingConnection.ClientWebSocketWrapper, ct);
            Logger.LogInformation("Logout of user '{UserId}' on '{HostName}' done.", drabevexHostKey.UserId, drabevexHostKey.HostName);
            _serverAndUserConnections.Remove((drabevexHostKey.HostName, drabevexHostKey.UserId));
        }
        
        // Raised even when nothing was removed.
        AppStateContributed?.Invoke();
    }
}
