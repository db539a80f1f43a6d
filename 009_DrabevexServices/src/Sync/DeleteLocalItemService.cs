/*
 * Decides whether a delete requested inside the sync root may go ahead. Only a path that is not a
 * directory and that the exclusion service recognises as a temp file is deleted; any other delete
 * is blocked through the handler. If a check throws, the exception is logged and neither
 * ExecuteDelete nor BlockDelete is called.
 */
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class DeleteLocalItemService : IDeleteLocalItemService
{
    private readonly ILogger _logger;
    private readonly IExcludeFilesFromSyncService _excludeFilesFromSyncService;
    private readonly IReadPlaceholderInfoService _readPlaceholderInfoService;

    public DeleteLocalItemService(ILogger logger, IExcludeFilesFromSyncService excludeFilesFromSyncService, IReadPlaceholderInfoService readPlaceholderInfoService)
    {
        _logger = logger;
        _excludeFilesFromSyncService = excludeFilesFromSyncService;
        _readPlaceholderInfoService = readPlaceholderInfoService;
    }

    public void HandleLocalDelete(string localFilePath, IPlaceholderDeleteHandler placeholderDeleteHandler)
    {
        try
        {
            // The directory test runs first, so temp-file matching is only applied to files.
            if (!_readPlaceholderInfoService.IsDirectory(localFilePath) && _excludeFilesFromSyncService.IsTempFile(localFilePath))
            {
                placeholderDeleteHandler.ExecuteDelete();
                _logger.LogDebug("Delete of: '{Path}' inside sync-root was executed successfully.", localFilePath.ToMaskedString());
            }
            else
            {
                placeholderDeleteHandler.BlockDelete();
                _logger.LogWarning("Delete of: '{Path}' inside sync-root was denied!", localFilePath.ToMaskedString());
            }
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e, $"Exception during handling delete of '{localFilePath.ToMaskedString()}' inside sync-root!");
        }
    }
}
