using System.Net;
using System.Net.Sockets;
using Drabevex.Branding;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services;
using Drabevex.Updater;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using UpdateServer;

namespace Drabevex.Tests.Updater;

/// <summary>
/// AppUpdateService with the real UpdateClientFactory (SOAP client of 011), pointed by
/// DRABEVEX_UPDATE_ADDRESS at the update-server stand-in, which answers from its versions.json.
/// </summary>
public class AppUpdateServiceTests
{
    [Fact]
    public async Task GetDownloadInfo_NewerVersionPublished_ReturnsItsFileInfo()
    {
        var port = FreePort();
        using var server = UpdateServerHost.Start(port);

        var info = await GetDownloadInfo(new Version(1, 2, 3, 4), port);

        Assert.NotNull(info);
        Assert.Equal(new Version(1, 2, 3, 4), info.VersionApplication);
        Assert.Equal(new Version(2, 1, 0, 0), info.VersionUpdate);
        Assert.Equal("drabevex Sync 2.1", info.DisplayName);
        Assert.Equal("https://downloads.updates.example/drabevex/drabevex-setup-2.1.0.0.msi", info.DownloadUrl);
        Assert.Equal(53477376, info.FileSize);
        Assert.Equal(new DateTime(2026, 11, 20, 10, 0, 0, DateTimeKind.Utc), info.Timestamp.ToUniversalTime());
    }

    [Fact]
    public async Task GetDownloadInfo_NoNewerVersion_ReturnsNull()
    {
        var port = FreePort();
        using var server = UpdateServerHost.Start(port);

        Assert.Null(await GetDownloadInfo(new Version(2, 1, 0, 0), port));
    }

    [Fact]
    public async Task GetDownloadInfo_ServerUnreachable_ReturnsNull()
    {
        Assert.Null(await GetDownloadInfo(new Version(1, 0, 0, 0), FreePort()));
    }

    private static Task<AppUpdateInfo> GetDownloadInfo(Version appVersion, int port)
    {
        Environment.SetEnvironmentVariable("DRABEVEX_UPDATE_ADDRESS", $"http://127.0.0.1:{port}");
        var assemblyService = Substitute.For<IAssemblyService>();
        assemblyService.GetCurrentExecutingAssemblyVersion().Returns(appVersion);
        return new AppUpdateService(NullLogger.Instance, new BrandingService(), assemblyService, new UpdateClientFactory()).GetDownloadInfo();
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
