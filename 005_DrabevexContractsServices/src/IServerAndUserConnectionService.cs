using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

/// <summary>
/// Stores the known server and user connections, one per host key.
/// </summary>
public interface IServerAndUserConnectionService
{
    IEnumerable<DrabevexConnection> GetConnections();

    /// <summary>
    /// Replaces the whole connection object even if username or server host key is the same. This is
    /// important to save the updated <see cref="DrabevexConnection.SsoLogoutUrl"/>
    /// </summary>
    Task AddOrReplaceUserAndServerConnection(DrabevexConnection connection, CancellationToken ct);

    Task RemoveConnection(DrabevexHostKey drabevexHostKey, CancellationToken ct);

    /// <summary>
    /// Returns a connection rather than a nullable one, so callers should only ask for host keys
    /// they know are stored.
    /// </summary>
    DrabevexConnection GetConnection(DrabevexHostKey drabevexHostKey);
}
