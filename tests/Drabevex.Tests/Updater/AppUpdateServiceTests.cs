/*
 * Runs AppUpdateService against a local update server on a free loopback port, reached through the
 * DRABEVEX_UPDATE_ADDRESS environment variable. The application version comes from a substituted
 * assembly service. A newer published version yields the full download info, while an equal
 * version, or no server listening, yields null.
 */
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
    [Theory]
    [InlineData("1.2.3.4", true, true)]
    [InlineData("2.1.0.0", true, false)]
    [InlineData("1.0.0.0", false, false)]
    public async Task GetDownloadInfo_ReturnsTheFileInfoOnlyOfANewerPublishedVersion(string appVersion, bool serverRuns, bool newer)
    {
        var port = FreePort();
        // Without a server the port stays unused, so the request cannot connect and the service
        // must still return null rather than throw.
        using var server = serverRuns ? UpdateServerHost.Start(port) : null;

        var info = await GetDownloadInfo(Version.Parse(appVersion), port);

        if (!newer)
        {
            Assert.Null(info);
            return;
        }
        Assert.NotNull(info);
        // VersionApplication echoes the running version, while VersionUpdate is the published one.
        Assert.Equal(new Version(1, 2, 3, 4), info.VersionApplication);
        Assert.Equal(new Version(2, 1, 0, 0), info.VersionUpdate);
        Assert.Equal("drabevex Sync 2.1", info.DisplayName);
        Assert.Equal("https://downloads.updates.example/drabevex/drabevex-setup-2.1.0.0.msi", info.DownloadUrl);
        Assert.Equal(53477376, info.FileSize);
        // Compared in UTC so the check does not depend on the machine's time zone.
        Assert.Equal(new DateTime(2026, 11, 20, 10, 0, 0, DateTimeKind.Utc), info.Timestamp.ToUniversalTime());
    }

    private static Task<AppUpdateInfo> GetDownloadInfo(Version appVersion, int port)
    {
        // The variable is process-wide, so it is set again before each call with that case's port.
        Environment.SetEnvironmentVariable("DRABEVEX_UPDATE_ADDRESS", $"http://127.0.0.1:{port}");
        var assemblyService = Substitute.For<IAssemblyService>();
        assemblyService.GetCurrentExecutingAssemblyVersion().Returns(appVersion);
        return new AppUpdateService(NullLogger.Instance, new BrandingService(), assemblyService, new UpdateClientFactory()).GetDownloadInfo();
    }

    private static int FreePort()
    {
        // Port 0 makes the OS pick a free port; the listener is stopped right away so the update
        // server can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
