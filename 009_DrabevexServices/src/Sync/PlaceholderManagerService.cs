/*
 * Creates and refreshes placeholders through the single-placeholder sync service. It covers the
 * bundled asset PDFs in the install directory and the full folder tree of a box read from the
 * database. The tree walk is depth-first: each folder's placeholder is synced, then its subtree,
 * and the files of a level come after all of that level's folders.
 */
using Drabevex.Utilities.Extensions;
using Drabevex.Contracts.Services;
using Drabevex.Services.Utilities;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;
public class PlaceholderManagerService : IPlaceholderManagerService
{
    #region CONTSTRUCTOR
    public PlaceholderManagerService(ILogger logger, IWindowsRegistryService windowsRegistryService, IDrabevexDbAccessService drabevexDbAccessService, ISyncSinglePlaceholderService syncSinglePlaceholderService)
    {
        _logger = logger;
        _windowsRegistryService = windowsRegistryService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _syncSinglePlaceholderService = syncSinglePlaceholderService;
    }
    #endregion

    #region PUBLIC METHODS
    public async Task RefreshPlaceholdersForAssets()
    {
        IEnumerable<string> assetFilePaths = new[]
        {
            Path.Join(_windowsRegistryService.GetInstallDir(), "Getting Started.pdf"),
            Path.Join(_windowsRegistryService.GetInstallDir(), "Erste Schritte.pdf")
        };

        // Both asset files are tried every time; a failure for one is logged and the other still
        // runs.
        foreach (var assetFilePath in assetFilePaths)
        {
            var fileInfo = new FileInfoWrapper(assetFilePath);
            try
            {
                await _syncSinglePlaceholderService.SyncAssetPlaceholder(fileInfo);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "A placeholder for a given asset file '{Name}' could not be created.", fileInfo.FullName.ToMaskedString());
            }
        }
    }

    public async Task RefreshPlaceholderTreeForBox(Contracts.Models.BoxModel box, CancellationToken ct)
    {
        // The box name is the top relative path, so the box's content lands in a folder of that
        // name under the sync root.
        await RefreshPlaceholderTree(box.Name, box.RootFolderId, box.DrabevexHostKey, ct);
    }

    private async Task RefreshPlaceholderTree(string relativeParentfolderPath, string drabevexFolderId, Contracts.Models.DrabevexHostKey drabevexHostKey, CancellationToken ct)
    {
        var (folders, files) = await _drabevexDbAccessService.GetSubFolderAndFilesOfParentFolder(drabevexFolderId, drabevexHostKey);

        // Both lists pass through RenameItemsWithNameConflicts before any placeholder is synced,
        // so the folder.Name used for child paths below is whatever that call leaves.
        folders.RenameItemsWithNameConflicts(_logger);
        files.RenameItemsWithNameConflicts(_logger);

        foreach (var folder in folders)
        {
            // Checked before each item; cancelling throws OperationCanceledException and leaves
            // the placeholders already synced in place.
            ct.ThrowIfCancellationRequested();

            await _syncSinglePlaceholderService.SyncFolderPlaceHolder(folder, relativeParentfolderPath);
            // Example: box Projects with folder Docs recurses with the relative path Projects\Docs
            // on Windows, using that folder's own id and host key.
            await RefreshPlaceholderTree(Path.Join(relativeParentfolderPath, folder.Name), folder.DrabevexId, folder.DrabevexHostKey, ct); // load child placeholders
        }

        foreach (var file in files)
        {
            ct.ThrowIfCancellationRequested();

            await _syncSinglePlaceholderService.SyncFilePlaceHolder(file, relativeParentfolderPath);
        }
    }
    #endregion

    #region FIELDS
    private readonly ILogger _logger;
    private readonly IWindowsRegistryService _windowsRegistryService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly ISyncSinglePlaceholderService _syncSinglePlaceholderService;
    #endregion
}
