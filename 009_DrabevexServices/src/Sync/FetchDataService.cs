/*
 * Handles hydration requests for a placeholder. It looks up the placeholder by identifier in the
 * local database. An Asset placeholder is filled directly from a file under the install directory
 * read from the registry; any other type is queued with the download service, which receives the
 * hydration handler. Errors are logged and not thrown, so a missing placeholder ends in a log
 * entry and the handler is never called.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class FetchDataService : IFetchDataService
{
    private readonly ILogger _logger;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IWindowsRegistryService _windowsRegistryService;
    private readonly IDownloadService _downloadService;

    public FetchDataService(ILogger logger, IDrabevexDbAccessService drabevexDbAccessService, IWindowsRegistryService windowsRegistryService, IDownloadService downloadService)
    {
        _logger = logger;
        _drabevexDbAccessService = drabevexDbAccessService;
        _windowsRegistryService = windowsRegistryService;
        _downloadService = downloadService;
    }

    public async Task FetchData(string fileIdentifier, bool hasPriority, IPlaceholderHydrationHandler placeholderHydrationHandler)
    {
        try
        {
            // A missing record throws here and is handled by the catch below.
            PlaceholderModel placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(fileIdentifier) ?? throw new InvalidOperationException("PlaceholderModel is null");

            if (placeholder.PlaceholderTargetType == PlaceholderTargetType.Asset)
            {
                await HydrateAssetFile(placeholder, placeholderHydrationHandler);
            }
            else
            {
                await HydrateDrabevexFile(placeholder, hasPriority, placeholderHydrationHandler);
            }
            
            // For non-asset placeholders this is logged once the download is queued, which may be
            // before the content arrives.
            _logger.LogInfoWithScope($"Hydration for placeholder {fileIdentifier} was executed.");
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e, $"Exception occurred during fetch data process for placeholder {fileIdentifier}");
        }
    }

    private async Task HydrateDrabevexFile(PlaceholderModel placeholder, bool withHigherPriority, IPlaceholderHydrationHandler placeholderHydrationHandler)
    {
        // The host key comes from the identifier string, not from the database record.
        DrabevexHostKey hostKey = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(placeholder.Identifier).DrabevexHostKey;
        DownloadModel download = new()
        {
            Identifier = placeholder.Identifier,
            HostKey = hostKey,
            State = QueueItemState.Pending,
            RelativeFilePathInSyncRoot = placeholder.RelativePathToTarget,
            FileName = Path.GetFileName(placeholder.RelativePathToTarget),
            PlaceholderHydrationHandler = placeholderHydrationHandler,
            FileSize = placeholder.FileSize,
            HasPriority = withHigherPriority
        };

        await _downloadService.AddDownload(download);
    }

    /// <summary>
    /// Asset errors are caught here as well, so FetchData still logs the hydration as executed
    /// afterwards.
    /// </summary>
    private async Task HydrateAssetFile(PlaceholderModel placeholder, IPlaceholderHydrationHandler placeholderHydrationHandler)
    {
        try
        {
            // For an install directory D:\App and the relative target assets\icon.png, this gives
            // D:\App\assets\icon.png. Unlike Path.Combine, Path.Join keeps the install directory
            // even when the second part starts with a separator.
            string fullFilePath = Path.Join(_windowsRegistryService.GetInstallDir(), placeholder.RelativePathToTarget);
            // CancellationToken.None means this hydration cannot be cancelled.
            await placeholderHydrationHandler.HydratePlaceHolderFromLocalFile(fullFilePath, placeholder.FileSize, CancellationToken.None);
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e, $"Error during hydration of asset file with placeholder id {placeholder.Identifier}");
        }
    }
}
