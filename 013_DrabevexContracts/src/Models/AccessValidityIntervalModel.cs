namespace Drabevex.Contracts.Models;

/// <summary>
/// The time span in which a box may be accessed.
/// </summary>
public class AccessValidityIntervalModel
{
    public DateTimeOffset StartAt { get; set; }
    public DateTimeOffset EndAt { get; set; }
}
