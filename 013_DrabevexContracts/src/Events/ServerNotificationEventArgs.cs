/*
 * Pairs a websocket message from the server with the host key it belongs to; the constructor's
 * webSocketMessage parameter is exposed as Message.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Events;

public class ServerNotificationEventArgs : EventArgs
{
    public ServerNotificationEventArgs(DrabevexHostKey drabevexHostKey, DrabevexWebSocketMessage webSocketMessage)
    {
        DrabevexHostKey = drabevexHostKey;
        Message = webSocketMessage;
    }

    public DrabevexHostKey DrabevexHostKey { get; }
    public DrabevexWebSocketMessage Message { get; }
}
