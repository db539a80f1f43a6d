/*
 * Maps a local path inside the sync root to remote identifiers by looking up placeholders in the
 * database under their sync-root-relative path. GetParentFolderIdFromPath resolves the parent
 * folder. A box placeholder is turned into the box's root folder id through GetBoxRootFolder, and
 * any other placeholder gives the item id held in its identifier. GetBoxId takes the first path
 * segment as the box name and reads the box id from that placeholder's identifier.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Utilities.Extensions;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;
using Drabevex.Contracts.Models;

namespace Drabevex.Services.Sync;

/// <summary>
/// Get ID and host key of an Drabevex item from a local path
/// </summary>
public class GetDrabevexInfoFromPathService : IGetDrabevexInfoFromPathService
{
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;

    public GetDrabevexInfoFromPathService(ILogger logger, ISyncRootSettingsService syncRootSettingsService, IFileExplorerInteractionService fileExplorerInteractionService, IDrabevexDbAccessService drabevexDbAccessService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _drabevexDbAccessService = drabevexDbAccessService;
    }

    public async Task<string?> GetParentFolderIdFromPath(string fullLocalPath)
    {
        var parentFolderPath = _fileExplorerInteractionService.GetParentFolderPath(fullLocalPath);

        string? parentId = null;

        // No parent path, or no placeholder for the parent, leaves the result null.
        if(!string.IsNullOrEmpty(parentFolderPath))
        {
            var syncRootRelativeParentFolderPath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, parentFolderPath);
            var parentPlaceHolder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(syncRootRelativeParentFolderPath);
            if (parentPlaceHolder is not null)
            {
                // A box placeholder identifier yields a box id rather than a folder id, so the
                // box's root folder is looked up instead; the InvalidDataException from
                // GetBoxRootFolder is not caught here.
                if (parentPlaceHolder.PlaceholderTargetType == PlaceholderTargetType.Box)
                {
                    parentId = await GetBoxRootFolder(parentPlaceHolder.Identifier);
                }
                else
                {
                    parentId = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(parentPlaceHolder.Identifier).DrabevexItemId;
                }
            }
        }

        return parentId;
    }

    public async Task<string?> GetBoxId(string fullLocalFilePath)
    {
        var relativeLocalPath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, fullLocalFilePath);

        // Empty entries are dropped, so a leading separator does not produce an empty box name.
        var pathSegments = relativeLocalPath.Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries);
        string boxName = pathSegments.FirstOrDefault();

        if (string.IsNullOrEmpty(boxName))
        {
            _logger.LogWarning("Could not extract box name from path '{Path}'", relativeLocalPath.ToMaskedString());
            return null;
        }

        try
        {
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(boxName);

            if (placeholder?.Identifier is null)
            {
                _logger.LogWarning("Box placeholder not found for box name '{BoxName}'", boxName.ToMaskedString());
                return null;
            }

            var (_, boxId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(placeholder.Identifier);
            // An empty box id is only logged and then returned as it is, so callers can get an
            // empty string as well as null.
            if (string.IsNullOrEmpty(boxId))
            {
                _logger.LogWarning("Box ID could not be extracted from placeholder identifier for box '{BoxName}'", boxName.ToMaskedString());
            }

            return boxId;
        }
        catch (Exception ex)
        {
            // Database or identifier parsing errors are logged and turned into null.
            _logger.LogError(ex, "Error retrieving box ID for box name '{BoxName}'", boxName.ToMaskedString());
            return null;
        }
    }

    private async Task<string> GetBoxRootFolder(string placeholderIdentifier)
    {
        var (drabevexHostKey, boxId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(placeholderIdentifier);

        // Throws when the box is missing from the database or has no root folder id.
        var boxModel = await _drabevexDbAccessService.GetBoxByKey(drabevexHostKey, boxId);

        var rootFolderId = boxModel?.RootFolderId;
        if (rootFolderId is null)
        {
            throw new InvalidDataException($"Root folder could not be retrieved for box placeholder with identifier {placeholderIdentifier}.");
        }

        return rootFolderId;
    }
}
