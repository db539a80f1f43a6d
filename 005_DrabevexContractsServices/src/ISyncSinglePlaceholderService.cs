using Drabevex.Contracts.Models;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

/// <summary>
/// Creates or updates the local placeholders for boxes, folders and files.
/// </summary>
public interface ISyncSinglePlaceholderService
{
    Task SyncAssetPlaceholder(IFileInfoWrapper fileInfo);
    Task SyncBoxPlaceholder(BoxModel box);
    /// <summary>
    /// relativeParentFolderPath is relative to the sync root, and the item is placed under it.
    /// </summary>
    Task SyncFolderPlaceHolder(FolderModel folder, string relativeParentFolderPath);
    Task SyncFilePlaceHolder(FileModel file, string relativeParentFolderPath);

    /// <summary>
    /// Used whenever we have to create/update a placeholder because a new file with the same full file path was created locally or uploaded
    /// </summary>
    /// <param name="file">The file we are going to upload/create. The file still does not exist on the server at the time of creating the placeholder</param>
    /// <param name="fullFilePathBeforeUpload">If file is set to PlaceholderStatus=synced we use this to immediately remove the blue cloud icon</param>
    /// <param name="relativeParentFolderPath">Used for debugging</param>
    Task SyncFilePlaceHolderForNewFile(FileModel file, string fullFilePathBeforeUpload, string relativeParentFolderPath);

    /// <summary>
    /// Used whenever we have to create a placeholder for an existing file on the server.
    /// </summary>
    /// <param name="file">The file on the server.</param>
    /// <param name="relativeParentFolderPath">Used for debugging</param>
    Task SyncFilePlaceHolderForExistingFile(FileModel file, string relativeParentFolderPath);
}
