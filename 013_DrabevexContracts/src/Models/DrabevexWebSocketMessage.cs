// The event enums are the old tree's DRABEVEX.Services.Core.DTO.Json ones, with the server's codes.
using DRABEVEX.Services.Core.DTO.Json;

namespace Drabevex.Contracts.Models;

/// <summary>
/// A server notification received over the websocket (JSON, names matched case-insensitively).
/// </summary>
public class DrabevexWebSocketMessage
{
    public long Sequence { get; set; }
    public string BoxId { get; set; }
    public string? NodeId { get; set; }
    public string? ParentId { get; set; }
    public BoxEvent? BoxEvent { get; set; }
    public NodeEvent? NodeEvent { get; set; }
}
