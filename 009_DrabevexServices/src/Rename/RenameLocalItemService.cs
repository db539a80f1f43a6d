/*
 * Sends a placeholder rename to the server. Only the file name taken from the target path is sent.
 * The placeholder identifier is split into host key and item id, authentication is ensured first,
 * and any failed step becomes an exception.
 */
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Placeholders;

namespace Drabevex.Services.Rename;

public class RenameLocalItemService : IRenameLocalItemService
{
    private IRestApiService RestApiService;
    private IAuthenticationCoordinatorService AuthenticationCoordinatorService;

    public RenameLocalItemService(IRestApiService restApiService, IAuthenticationCoordinatorService authenticationCoordinatorService)
    {
        RestApiService = restApiService;
        AuthenticationCoordinatorService = authenticationCoordinatorService;
    }

    public async Task RenameLocalItem(string identifier, string boxId, string originalPath, string targetPath)
    {
        if (string.IsNullOrWhiteSpace(originalPath) ||
            string.IsNullOrWhiteSpace(targetPath))
        {
            throw new InvalidDataException(
                "Original or target path is null or empty!");
        }

        // originalPath is only validated; the server receives just the new name and the item id.
        await ExecuteRenameForDrabevexItem(identifier, boxId, targetPath);
    }

    private async Task ExecuteRenameForDrabevexItem(string identifier, string boxId, string targetFilePath)
    {
        // GetFileName returns an empty string for a path ending in a separator, for example
        // Box\Dir\, which is rejected here.
        var newName = Path.GetFileName(targetFilePath);
        if (string.IsNullOrEmpty(newName))
        {
            throw new InvalidDataException(
                "Unable to get filename.");
        }

        var (hostKey, itemId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(identifier);
        // Check server connection
        if (!await AuthenticationCoordinatorService.EnsureAuthentication(hostKey, CancellationToken.None))
        {
            throw new InvalidOperationException(
                $"User {hostKey.UserId} is not logged to server {hostKey.HostName}, rename could not be executed for item {itemId}!");
        }

        // Since rename on server also is implemented via update, the fingerprint information is not used, because update is naive:
        // It does no smart checks for concurrency. The last update wins.
        if (!await RestApiService.RenameItem(hostKey, boxId, itemId, newName, CancellationToken.None))
        {
            // A false result from RenameItem becomes an exception; in HandleLocalRename that leads
            // to BlockRename.
            throw new InvalidOperationException("Rename of placeholder " + identifier + " inside sync-root failed!");
        }
    }
}
