using Drabevex.Contracts.Services;
using Drabevex.Utilities.Placeholders;

namespace Drabevex.Services.Rename;

public class MoveLocalItemService : IMoveLocalItemService
{
    private ISyncRootSettingsService SyncRootSettingsService;
    private IAuthenticationCoordinatorService AuthenticationCoordinatorService;
    private IRestApiService RestApiService;
    private IGetDrabevexInfoFromPathService GetDrabevexInfoFromPathService;

    public MoveLocalItemService(ISyncRootSettingsService syncRootSettingsService, IAuthenticationCoordinatorService authenticationCoordinatorService, IRestApiService restApiService, IGetDrabevexInfoFromPathService getDrabevexInfoFromPathService)
    {
        SyncRootSettingsService = syncRootSettingsService;
        AuthenticationCoordinatorService = authenticationCoordinatorService;
        RestApiService = restApiService;
        GetDrabevexInfoFromPathService = getDrabevexInfoFromPathService;
    }

    /// <summary>
    /// Moves local item according the local action.
    /// Therefore we make assumptions about the local situation and server from a specific moment .
    /// So we pass the assumptions as parameters.
    /// </summary>
    /// <param name="identifier">placeholder identifier which contains important information about server host, user, box and item id </param>
    /// <param name="boxId"></param>
    /// <param name="originalFilePath"></param>
    /// <param name="targetFilePath"></param>
    /// <returns></returns>
    public async Task MoveLocalItem(string identifier, string boxId, string originalFilePath, string targetFilePath)
    {
        // Moves must stay inside the same box, meaning the same first folder below the sync root.
        if (!IsTargetPathInSameBox(originalFilePath, targetFilePath))
        {
            throw new InvalidDataException("Move was blocked for placeholder " + identifier + ". Move is only allowed inside the same box.");
        }
        
        // The identifier encodes the host key and the server item ID.
        var (hostKey, itemId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(identifier);
        
        if (!await AuthenticationCoordinatorService.EnsureAuthentication(hostKey, CancellationToken.None))
        {
            throw new InvalidOperationException(
                $"User {hostKey.UserId} is not logged to server {hostKey.HostName}, rename could not be executed for item {itemId}!");
        }

        // The target parent must be a known server folder, so moving directly into a box root is
        // rejected here.
        var targetItemId = await GetDrabevexInfoFromPathService.GetParentFolderIdFromPath(targetFilePath);
        // Move to box root is not supported, so box id is not needed
        if (targetItemId == null)
        {
            throw new InvalidOperationException(
                $"Move of item {identifier} failed, parent id could not be found.");
        }
        // A false return from the API is turned into an exception so the caller blocks the local
        // move.
        if (!await RestApiService.MoveItem(hostKey, boxId, itemId, targetItemId, CancellationToken.None))
        {
            throw new InvalidOperationException(
                $"Api request failed for moving item {identifier} to parent id {targetItemId}");
        }
    }

    /// <summary>
    /// If target directory is outside the sync root folder it is not allowed to move the file
    /// Reason is that only SyncRoot folder is within Box and monitored by Cloud Files API.
    /// All other locations are in file system and only visible via explorer.
    /// They are kind of a virtualized file system layer, user is only involved in moving
    /// Placeholders are beyond the sync root folder then not visible and can not be restored
    /// In future if whole box is shown as a replacement this has to be discussed in product team
    ///
    /// </summary>
    /// <param name="originalFilePath"></param>
    /// <param name="targetFilePath"></param>
    /// <returns></returns>
    private bool IsTargetPathInSameBox(string originalFilePath, string targetFilePath)
    {
        // Example: C:\Root\BoxA\f\x.txt gives BoxA as the first segment.
        var originalRelPath = Path.GetRelativePath(SyncRootSettingsService.SyncRootPath, originalFilePath);
        var targetRelPath = Path.GetRelativePath(SyncRootSettingsService.SyncRootPath, targetFilePath);

        var levelOneOfOriginalPath = originalRelPath.Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
        var levelOneOfTargetPath = targetRelPath.Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

        // A path equal to the sync root gives "." and a path outside it starts with "..", so
        // neither matches a real box folder.
        if (string.IsNullOrEmpty(levelOneOfOriginalPath) || string.IsNullOrEmpty(levelOneOfTargetPath) || !string.Equals(levelOneOfOriginalPath, levelOneOfTargetPath, StringComparison.InvariantCultureIgnoreCase))
        {
            return false;
        }

        return true;
    }
}
