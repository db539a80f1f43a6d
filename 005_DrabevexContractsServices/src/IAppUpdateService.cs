/*
 * Fetches information about an app update download as an AppUpdateInfo.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IAppUpdateService
{
    Task<AppUpdateInfo> GetDownloadInfo();
}
