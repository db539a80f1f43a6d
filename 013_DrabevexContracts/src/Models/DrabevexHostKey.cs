namespace Drabevex.Contracts.Models;

/// <summary>
/// Identifies one user on one server; compared by value, as it keys dictionaries and lists.
/// UserId is null while a login has not yet told who the user is.
/// </summary>
public record DrabevexHostKey
{
    public string HostName { get; init; }
    public string? UserId { get; init; }
}
