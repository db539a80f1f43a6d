/*
 * Declares connect and disconnect calls that work on a caller-supplied IClientWebSocketWrapper,
 * plus an event for notifications received from the server.
 */
using System.Threading;
using System.Threading.Tasks;

using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IWebSocketService
{
    event ServerNotificationEventHandler ServerNotificationReceived;

    Task Connect(DrabevexHostKey drabevexHostKey, IClientWebSocketWrapper clientWebSocketWrapper, CancellationToken ct);
    /// <summary>
    /// Disconnect takes only the wrapper and no host key, so the caller must keep the wrapper it
    /// passed to Connect.
    /// </summary>
    Task Disconnect(IClientWebSocketWrapper clientWebSocketWrapper, CancellationToken ct);
}
