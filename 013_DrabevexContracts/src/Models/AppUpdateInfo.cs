/*
 * Plain update data: the application's and the update's versions, a display name, download URL,
 * SHA-256 text, size and timestamp.
 */
namespace Drabevex.Contracts.Models;

public class AppUpdateInfo
{
    public Version VersionApplication { get; set; }
    public Version VersionUpdate { get; set; }
    public string DisplayName { get; set; }
    public string DownloadUrl { get; set; }
    public string SHA256 { get; set; }
    public long FileSize { get; set; }
    public DateTime Timestamp { get; set; }
}
