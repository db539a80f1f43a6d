/*
 * Thin pass-through that exposes a ClientWebSocket through IClientWebSocketWrapper. State,
 * connect, send, receive and close calls are forwarded unchanged together with their cancellation
 * tokens, with no added logic.
 */
using Drabevex.Contracts.Services;
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Api.Services
{
    internal class ClientWebSocketWrapper : IClientWebSocketWrapper
    {
        /// <summary>
        /// In the connection factory this socket is created with the same proxy and cookie
        /// container as the HTTP handler.
        /// </summary>
        private ClientWebSocket _clientWebSocket;

        public ClientWebSocketWrapper(ClientWebSocket clientWebSocket)
        {
            _clientWebSocket = clientWebSocket;
        }

        /// <inheritdoc cref="IClientWebSocketWrapper.State"/>
        public WebSocketState State => _clientWebSocket.State;

        /// <inheritdoc cref="IClientWebSocketWrapper.CloseAsync(System.Net.WebSockets.WebSocketCloseStatus, string?, CancellationToken)"/>
        public async Task CloseAsync(WebSocketCloseStatus closeStatus, string? statusDescription, CancellationToken ct)
            => await _clientWebSocket.CloseAsync(closeStatus, statusDescription, ct);

        /// <inheritdoc cref="IClientWebSocketWrapper.ConnectAsync(System.Uri, System.Threading.CancellationToken)"/>
        public async Task ConnectAsync(Uri uri, CancellationToken ct)
            => await _clientWebSocket.ConnectAsync(uri, ct);

        /// <inheritdoc cref="IClientWebSocketWrapper.ReceiveAsync(System.ArraySegment{byte}, System.Threading.CancellationToken)"/>
        public async Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken ct)
            => await _clientWebSocket.ReceiveAsync(buffer, ct);

        /// <inheritdoc cref="IClientWebSocketWrapper.SendAsync(System.ArraySegment{byte}, System.Net.WebSockets.WebSocketMessageType, bool, System.Threading.CancellationToken)"/>
        public async Task SendAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken ct)
            => await _clientWebSocket.SendAsync(buffer, messageType, endOfMessage, ct);
    }
}
