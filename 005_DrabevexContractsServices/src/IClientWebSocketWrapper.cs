/*
 * Wraps a client web socket, exposing its state and connect, receive, send and close calls with
 * the same signatures as System.Net.WebSockets.ClientWebSocket.
 */
using System.Net.WebSockets;


namespace Drabevex.Contracts.Services;

public interface IClientWebSocketWrapper
{
    WebSocketState State { get; }
    Task ConnectAsync(Uri uri, CancellationToken ct);
    /// <summary>
    /// Fills the given buffer; the returned result gives the byte count and whether the message
    /// ended, so a long message may need several calls.
    /// </summary>
    Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken ct);
    Task SendAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken ct);
    Task CloseAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken ct);
}
