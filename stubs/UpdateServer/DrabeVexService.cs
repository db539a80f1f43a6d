// Stand-in for the update service's implementation of IDrabeVex: answers from the installer versions
// listed in versions.json (or the file given to UpdateServerHost.Start).
using System.Text.Json;
using RenbeVio.Cloud.Interfaces.DataModel;

namespace UpdateServer;

public sealed class InstallerVersion
{
    public string? Tenant { get; set; }
    public int FileType { get; set; }
    public Version Version { get; set; } = new();
    public bool IsPublished { get; set; }
    public string FileName { get; set; } = string.Empty;
    public long FileSize { get; set; }
    public string SHA256 { get; set; } = string.Empty;
    public DateTime FileTimeStamp { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public string DownloadUrl { get; set; } = string.Empty;
}

public sealed class DrabeVexService : IDrabeVex
{
    public const int ServiceVersion = 1;

    private readonly string _versionsFile;

    public DrabeVexService(string versionsFile)
    {
        _versionsFile = versionsFile;
    }

    public UpdateResult GetServiceVersion(out int version)
    {
        version = ServiceVersion;
        return new UpdateResult { ResultSuccessful = true, Message = "ok" };
    }

    public UpdateResult GetLatestUpdateFileInfo(out UpdateFileInfo? updateFileInfo, int fileType, Version version, string? tenant = null)
    {
        updateFileInfo = null;
        if (version is null)
        {
            return new UpdateResult { ResultSuccessful = false, Message = "No version given." };
        }

        // The list is read on every call, so edits to the file take effect without a restart.
        var versions = JsonSerializer.Deserialize<List<InstallerVersion>>(File.ReadAllText(_versionsFile)) ?? [];
        var latest = versions
            .Where(v => v.IsPublished && v.FileType == fileType && ToLong(v.Version) > ToLong(version))
            .Where(v => v.Tenant is null || string.Equals(v.Tenant, tenant, StringComparison.OrdinalIgnoreCase))
            .MaxBy(v => v.Version);
        if (latest is not null)
        {
            updateFileInfo = new UpdateFileInfo
            {
                FileName = latest.FileName,
                FileType = latest.FileType,
                FileSize = latest.FileSize,
                SHA256 = latest.SHA256,
                IsPublished = latest.IsPublished,
                Version = ToLong(latest.Version),
                FileTimeStamp = latest.FileTimeStamp,
                DisplayName = latest.DisplayName,
                DownloadUrl = latest.DownloadUrl
            };
        }
        return new UpdateResult { ResultSuccessful = true, Message = latest is null ? "No newer version." : "ok" };
    }

    // 16 bits per part; an unset build or revision (-1) counts as 0.
    private static long ToLong(Version v) =>
        ((long)v.Major << 48) | ((long)v.Minor << 32) | ((long)Math.Max(v.Build, 0) << 16) | (long)Math.Max(v.Revision, 0);
}
