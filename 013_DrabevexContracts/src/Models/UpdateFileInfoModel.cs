/*
 * Describes one update file: display name, size, SHA-256 text, version, download URL and
 * timestamp.
 */
namespace Drabevex.Contracts.Models;

public class UpdateFileInfoModel
{
    public string DisplayName { get; set; }
    public long FileSize { get; set; }
    public string SHA256 { get; set; }
    public Version Version { get; set; }
    public string DownloadUrl { get; set; }
    public DateTime Timestamp { get; set; }
}
