using Drabevex.Contracts.Services;

namespace Drabevex.Contracts.Models;

/// <summary>
/// The REST and websocket access to one server for one user.
/// </summary>
public class DrabevexConnection
{
    public DrabevexHostKey DrabevexHostKey { get; set; }
    public IApiRequestHandler ApiRequestHandler { get; set; }
    public IClientWebSocketWrapper ClientWebSocketWrapper { get; set; }
}
