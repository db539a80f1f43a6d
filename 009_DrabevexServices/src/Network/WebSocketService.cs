using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Net.WebSockets;
using System.Text;

namespace Drabevex.Services.Network
{
    public class WebSocketService : IWebSocketService
    {
        private ILogger _logger;
        private IAppSettingsService _appSettingsService;
        /// <summary>
        /// Set by Connect and null before that, which is why Disconnect checks it.
        /// </summary>
        private Timer? _heartbeatTimer;

        internal const string HEARTBEAT_REQUEST_MESSAGE = "PING";
        internal const string HEARTBEAT_RESPONSE_MESSAGE = "PONG";
        /// <summary>
        /// Heartbeat period in milliseconds, used as both the first delay and the repeat. Connect
        /// reads it when it creates the timer, so a change only affects later connections.
        /// </summary>
        internal int _keepAliveInterval;

        public event ServerNotificationEventHandler? ServerNotificationReceived;

        public WebSocketService(ILogger logger, IAppSettingsService appSettingsService)
        {
            _logger = logger;
            _appSettingsService = appSettingsService;

            _keepAliveInterval = 20000;
        }

        public async Task Connect(DrabevexHostKey drabevexHostKey, IClientWebSocketWrapper clientWebSocketWrapper, CancellationToken ct)
        {
            var websocketUri = CreateWebSocketUri(drabevexHostKey.HostName);

            await clientWebSocketWrapper.ConnectAsync(websocketUri, ct);
            // Not awaited: the loop runs in the background until the socket leaves the Open state,
            // and its errors are logged inside the loop instead of surfacing here.
            ReceiveMessages(drabevexHostKey, clientWebSocketWrapper);
            // The first tick also waits a full interval, so by default the first PING goes out 20
            // seconds after connecting.
            _heartbeatTimer = new Timer(async _ => await SendHeartbeat(clientWebSocketWrapper), null, _keepAliveInterval, _keepAliveInterval); // Send a heartbeat for each 'keepAliveInterval' milliseconds

            _logger.LogInformation("Connected to WebSocket server '{Uri}' {HeartbeatText}", websocketUri.ToString(), $"with a heartbeat of {_keepAliveInterval} ms");
        }

        public async Task Disconnect(IClientWebSocketWrapper clientWebSocketWrapper, CancellationToken ct)
        {
            if (_heartbeatTimer is not null)
            {
                await _heartbeatTimer.DisposeAsync();
            }

            // CloseAsync is attempted only while the socket is Open; a socket that is already
            // closing or closed is left alone.
            if (clientWebSocketWrapper is not null && clientWebSocketWrapper.State == WebSocketState.Open)
            {
                await clientWebSocketWrapper.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, ct);
            }
        }

        private async Task ReceiveMessages(DrabevexHostKey drabevexHostKey, IClientWebSocketWrapper clientWebSocketWrapper)
        {
            if (clientWebSocketWrapper == null) return;

            try
            {
                // One 1024-byte buffer is reused for every receive, and each text is decoded from
                // only the Count bytes returned.
                var buffer = new byte[1024];
                while (clientWebSocketWrapper.State == WebSocketState.Open)
                {
                    // Receives use CancellationToken.None, so the loop stops only through the
                    // socket state or an exception, never through Connect's token.
                    var receiveResult = await clientWebSocketWrapper.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);

                    // A close frame is only logged; continue sends control back to the state
                    // check, which ends the loop once the wrapper no longer reports Open.
                    if (receiveResult.MessageType == WebSocketMessageType.Close)
                    {
                        _logger.LogInformation("WebSocket - received: websocket was closed");
                        continue;
                    }

                    var message = Encoding.UTF8.GetString(buffer, 0, receiveResult.Count);

                    if (string.IsNullOrEmpty(message))
                    {
                        _logger.LogDebug("WebSocket - received: No Content");
                        continue;
                    }

                    // The match ignores case, so "pong" and "Pong" are also treated as heartbeat
                    // replies and never reach the event.
                    if (string.Equals(message, HEARTBEAT_RESPONSE_MESSAGE, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (_appSettingsService.LogPingPongMessage)
                        {
                            _logger.LogDebug("WebSocket - received: PONG from PING of heartbeat.");
                        }
                        continue; // PONG means everything is fine!
                    }

                    _logger.LogInformation("WebSocket - received: {Message}", message);
                    InvokeMessageReceivedEvent(drabevexHostKey, message);
                }
            }
            catch (Exception e)
            {
                // Any error ends the loop after logging. This includes exceptions thrown by event
                // subscribers, since they run synchronously inside the loop.
                _logger.LogError(e, "WebSocket - received: Error");
            }
        }

        /// <summary>
        /// Runs from the timer callback. It sends only while the state is Open and logs send errors
        /// so they do not escape the callback.
        /// </summary>
        private async Task SendHeartbeat(IClientWebSocketWrapper clientWebSocketWrapper)
        {
            if (clientWebSocketWrapper == null) return;

            if (clientWebSocketWrapper.State == WebSocketState.Closed)
            {
                return;
            }

            if (clientWebSocketWrapper.State == WebSocketState.Open)
            {
                try
                {
                    var heartbeatMessage = HEARTBEAT_REQUEST_MESSAGE;
                    var heartbeatMessageBytes = Encoding.UTF8.GetBytes(heartbeatMessage);
                    await clientWebSocketWrapper.SendAsync(new ArraySegment<byte>(heartbeatMessageBytes), WebSocketMessageType.Text, true, CancellationToken.None);
                    if (_appSettingsService.LogPingPongMessage)
                    {
                        _logger.LogDebug("Heartbeat sent.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error sending heartbeat: {Error}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Only messages that parse without error raise the event; parse errors are logged with
        /// scope and the message is dropped. Subscribers run on the receive loop, so a slow handler
        /// delays the next receive.
        /// </summary>
        private void InvokeMessageReceivedEvent(DrabevexHostKey drabevexHostKey, string message)
        {
            var webSocketMessage = WebSocketUtilities.FromJson(message, out var e);
            if (webSocketMessage is not null && e is null)
            {
                _logger.LogInformation(
                    "Server notification {{ Host: {HostName}, User: {UserId}, Seq: {Sequence}, BoxId: {BoxId}, NodeId: {NodeId}, ParentId: {ParentId}, BoxEvent: {BoxEvent}, NodeEvent: {NodeEvent} }}",
                    drabevexHostKey.HostName, drabevexHostKey.UserId, webSocketMessage.Sequence, webSocketMessage.BoxId, webSocketMessage.NodeId, webSocketMessage.ParentId, webSocketMessage.BoxEvent, webSocketMessage.NodeEvent);

                ServerNotificationReceived?.Invoke(
                    this,
                    new ServerNotificationEventArgs(drabevexHostKey, webSocketMessage)
                );
            }
            else if (e is not null)
            {
                _logger.LogExceptionWithScope(e, "Error in deserialization of WebSocket message!");
            }
        }

        internal static Uri CreateWebSocketUri(string hostName)
        {
            return new Uri($"wss://{hostName}/notification");
        }
    }
}
