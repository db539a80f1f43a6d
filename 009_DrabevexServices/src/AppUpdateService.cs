/*
 * Looks up whether an update exists for the running assembly version and the branding tenant, and
 * turns the answer into an AppUpdateInfo. GetDownloadInfo reads the version and the tenant, then
 * runs the update client on the thread pool. It creates and disposes a new client on each call. A
 * successful result is passed to CreateUpdateResult, which maps the update file fields. A null
 * return means either that no update file was returned or that the lookup failed; failures are
 * logged with the current version.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using SysException = System.Exception;


namespace Drabevex.Services;

public class AppUpdateService : IAppUpdateService
{
    private readonly ILogger _logger;
    private readonly IBrandingService _brandingService;
    private readonly IAssemblyService _assemblyService;
    private readonly IUpdateClientFactory _updateClientFactory;


    public AppUpdateService(
        ILogger logger,
        IBrandingService brandingService,
        IAssemblyService assemblyService,
        IUpdateClientFactory updateClientFactory)
    {
        _logger = logger;
        _brandingService = brandingService;
        _assemblyService = assemblyService;
        _updateClientFactory = updateClientFactory;
    }


    #region IAppUpdateService Members
    
    public async Task<AppUpdateInfo> GetDownloadInfo()
    {        
        var tenantName = _brandingService.TenantName;
        var appVersion = GetAppVersion();

        
        try
        {
            // Task.Run moves the synchronous client call off the calling thread. The using
            // declaration disposes the client when the lambda ends, including when it throws.
            AppUpdateInfo appUpdateInfo = await Task.Run(() =>
            {           
                using IUpdateClientWrapper updateClient = _updateClientFactory.Create();
                var updateFileInfoResult = updateClient.GetLatestUpdateFileInfo(appVersion, tenantName);
                // An unsuccessful result becomes an exception carrying the server message. The
                // catch below logs it and ends with a null result.
                if (updateFileInfoResult.ResultSuccessful == false)
                {
                    throw new InvalidDataException("No valid result was returned from auto update cloud interface! Error message: " + updateFileInfoResult.Message);
                }
                
                return CreateUpdateResult(appVersion, updateFileInfoResult.UpdateFileInfo);
            });
            return appUpdateInfo;
        }
        catch (SysException ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during receiving update information from cloud, current app version is {appVersion}.");
        }

        return null;
    }

    private AppUpdateInfo CreateUpdateResult(Version appVersion, UpdateFileInfoModel updateInfo)
    {
        AppUpdateInfo result = null;

        // A successful call with no UpdateFileInfo means no update is available, and the caller
        // receives null just as it does on failure.
        if (updateInfo is not null)
        {
            result = CreateUpdateAvailableInfo(appVersion, updateInfo);

            _logger.LogInfoWithScope($"Update received for tenant {_brandingService.TenantName}. App version {result.VersionApplication}, version update {result.VersionUpdate}");
        }
        else
        {
            _logger.LogInfoWithScope($"No update received for app version {appVersion}");
        }

        return result;
    }


    /// <summary>
    /// Copies the update file fields one to one and adds the running version, so the caller can
    /// compare VersionApplication with VersionUpdate.
    /// </summary>
    private static AppUpdateInfo CreateUpdateAvailableInfo(Version appVersion, UpdateFileInfoModel updateInfo)
    {
        return new AppUpdateInfo
        {
            VersionApplication = appVersion,
            VersionUpdate = updateInfo.Version,
            DisplayName = updateInfo.DisplayName,
            DownloadUrl = updateInfo.DownloadUrl,
            SHA256 = updateInfo.SHA256,
            FileSize = updateInfo.FileSize,
            Timestamp = updateInfo.Timestamp
        };
    }

    private Version GetAppVersion()
    {
        return _assemblyService.GetCurrentExecutingAssemblyVersion();
    }

    #endregion
}
