using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Events;

public class ServerNotificationEventArgs : EventArgs
{
    public ServerNotificationEventArgs(DrabevexHostKey drabevexHostKey, DrabevexWebSocketMessage webSocketMessage)
    {
        DrabevexHostKey = drabevexHostKey;
        Messsage = webSocketMessage;
    }

    public DrabevexHostKey DrabevexHostKey { get; }
    // Spelled with three s as its readers use it.
    public DrabevexWebSocketMessage Messsage { get; }
}
