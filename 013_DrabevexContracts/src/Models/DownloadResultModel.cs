/*
 * A download's outcome: a success flag, an optional content stream and an expected size.
 */
namespace Drabevex.Contracts.Models;

public class DownloadResultModel
{
    public bool Successful { get; set; }
    public Stream? ContentStream { get; set; }
    public long? ExpectedFileSize { get; set; }
}
