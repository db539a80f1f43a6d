/*
 * Pushes items created or changed inside the sync root to the server and brings local state up to
 * date afterwards. Creating a folder and updating a file follow the same path: resolve the server
 * parent id from the local path, call the REST service, store the returned model in the local
 * database, then sync the matching placeholder using the parent folder's path relative to the sync
 * root. New files are not uploaded here one by one; they become pending upload models, with
 * excluded files marked and skipped, and the upload service receives the whole batch. Every public
 * method logs and rethrows cancellation, while other failures are logged and returned as an error
 * state or false.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services.Utilities;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class CreateNewContentOnServerService(
    ILogger logger,
    ISyncRootSettingsService syncRootSettingsService,
    IDrabevexDbAccessService drabevexDbAccessService,
    IRestApiService restApiService,
    ISyncSinglePlaceholderService syncSinglePlaceholderService,
    IUploadService uploadService,
    IExcludeFilesFromSyncService excludeFilesFromSyncService,
    IGetDrabevexInfoFromPathService getDrabevexInfoFromPathService)
    : ICreateNewContentOnServerService
{
    /// <summary>
    /// Creates a server folder named after the last segment of folderPath, inside the server folder
    /// that matches its local parent. It returns Nothing on success and UploadRequired on any
    /// failure other than cancellation, so the caller can retry later.
    /// </summary>
    public async Task<SyncErrorState> CreateFolderInBox(BoxModel box, string folderPath, CancellationToken ct)
    {
        try
        {
            // GetParentId throws when the parent cannot be resolved, so the value passed to
            // CreateFolder is never null.
            string? parentIdFromPath = await GetParentId(folderPath);

            string folderName = Path.GetFileName(folderPath);
            FolderModel? newFolder = await restApiService.CreateFolder(box.DrabevexHostKey, box.DrabevexId, parentIdFromPath, folderName, ct);
            if (newFolder == null)
            {
                throw new InvalidOperationException(
                    $"New folder could not be created on server {box.DrabevexHostKey.HostName} in parent folder with id {parentIdFromPath}");
            }
            await drabevexDbAccessService.InsertOrUpdateFolders([newFolder]);
            // The placeholder is synced under the parent's relative path; for a sync root C:\Root
            // and folderPath C:\Root\A\B this is "A".
            await syncSinglePlaceholderService.SyncFolderPlaceHolder(newFolder, GetRelativeParentFolderPath(folderPath));

            return SyncErrorState.Nothing;
        }
        catch (OperationCanceledException oce)
        {
            logger.LogExceptionWithScope(oce,
                $"Folder creation for '{folderPath.ToMaskedString()}' in box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId} was cancelled.");
            throw;
        }
        catch (Exception ex)
        {
            logger.LogExceptionWithScope(ex, $"File '{folderPath.ToMaskedString()}' could not be uploaded in box {box.DrabevexId}.");
            return SyncErrorState.UploadRequired;
        }
    }

    /// <summary>
    /// The identifier only supplies the item id used in the log messages. It is parsed outside the
    /// try block, so a parse failure reaches the caller and is not turned into an error state.
    /// </summary>
    public async Task<SyncErrorState> UpdateFileInBox(BoxModel box, string filePath, string identifier, CancellationToken ct)
    {
        string fileId = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(identifier).DrabevexItemId;
        try
        {
            // UpdateFile logs its own failures and returns false, which becomes
            // UpdateOnServerRequired below; cancellation is the only exception it lets through.
            bool uploadSuccess = await UpdateFile(box, filePath, ct);

            if (uploadSuccess)
            {
                logger.LogInfoWithScope($"File {fileId} updated successfully on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId}.");
                return SyncErrorState.Nothing;
            }
            else
            {
                return SyncErrorState.UpdateOnServerRequired;
            }
        }
        catch (OperationCanceledException)
        {
            logger.LogInfoWithScope(
                $"Update for file {fileId} in box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId} was cancelled.");
            throw;
        }
        catch (Exception e)
        {
            logger.LogExceptionWithScope(e,
                $"Error during updating file {fileId} in box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId}");
            return SyncErrorState.UpdateOnServerRequired;
        }
    }

    /// <summary>
    /// Returns the upload service's result. If building the models fails for one path, for example
    /// because its parent id cannot be resolved, no file is uploaded and the method returns false.
    /// </summary>
    public async Task<bool> UploadAllNewFiles(BoxModel box, IEnumerable<string> fullLocalPaths, CancellationToken ct)
    {
        try
        {
            List<UploadModel> filesToUpload = await CreateUploadModels(box, fullLocalPaths, ct);

            return await uploadService.UploadAllFiles(filesToUpload, ct);
        }
        catch (OperationCanceledException)
        {
            logger.LogInfoWithScope(
                $"Upload of new local files of box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId} was cancelled.");
            throw;
        }
        catch (Exception e)
        {
            logger.LogExceptionWithScope(e,
                $"Error uploading new local files in box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId}");
            return false;
        }
    }

    /// <summary>
    /// Turns a null parent lookup into an InvalidOperationException. Callers can therefore treat
    /// the result as non-null despite the nullable type.
    /// </summary>
    private async Task<string?> GetParentId(string fullLocalPath)
    {
        string? parentIdFromPath = await getDrabevexInfoFromPathService.GetParentFolderIdFromPath(fullLocalPath);
        if (parentIdFromPath == null)
            throw new InvalidOperationException($"Parent could not be determined locally for folder or file '{fullLocalPath.ToMaskedString()}'");
        
        return parentIdFromPath;
    }

    /// <summary>
    /// Paths the exclusion service rejects are flagged as excluded and left out of the list. Each
    /// upload is keyed by a hash of its local path and starts as Pending without priority.
    /// Cancellation is checked after each file that is added, not after skipped ones.
    /// </summary>
    private async Task<List<UploadModel>> CreateUploadModels(BoxModel box, IEnumerable<string> notSyncedLocalFiles, CancellationToken ct)
    {
        List<UploadModel> filesToUpload = [];
        foreach (string nf in notSyncedLocalFiles)
        {
            if (excludeFilesFromSyncService.ShouldBeExcluded(nf))
            {
                excludeFilesFromSyncService.SetFileToExcluded(nf);
                continue;
            }

            UploadModel upload = new()
            {
                Identifier = FileSystemUtilities.GetPathHash(nf),
                HostKey = box.DrabevexHostKey,
                BoxId = box.DrabevexId,
                LocalFilePath = nf,
                ParentId = await GetParentId(nf),
                HasPriority = false,
                State = QueueItemState.Pending
            };

            filesToUpload.Add(upload);
            ct.ThrowIfCancellationRequested();
        }
        return filesToUpload;
    }

    private async Task<bool> UpdateFile(BoxModel box, string filePath, CancellationToken ct)
    {
        try
        {
            string? parentIdFromPath = await GetParentId(filePath);
            if (parentIdFromPath == null)
            {
                throw new InvalidOperationException(
                    $"Parent folder id could not be received for path {filePath.ToMaskedString()}");
            }

            // Overwrite conflict resolution is requested because this path updates content for a
            // file the server already holds.
            FileModel? newFile =
                await restApiService.Upload(box.DrabevexHostKey, box.DrabevexId, parentIdFromPath, filePath,
                    UploadConflictResolution.Overwrite,
                    ct);
            if (newFile == null)
            {
                throw new InvalidOperationException(
                    $"New file could not be uploaded to server {box.DrabevexHostKey.HostName} in parent folder with id {parentIdFromPath}");
            }
            await drabevexDbAccessService.InsertOrUpdateFiles([newFile]);
            // Unlike folder creation, this uses the existing-file variant of placeholder sync,
            // with the same parent-relative path.
            await syncSinglePlaceholderService.SyncFilePlaceHolderForExistingFile(newFile, GetRelativeParentFolderPath(filePath));

            return true;
        }
        catch (OperationCanceledException)
        {
            logger.LogInfoWithScope(
                $"Upload for file '{filePath.ToMaskedString()}' in box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId} was cancelled.");
            throw;
        }
        catch (Exception ex)
        {
            logger.LogExceptionWithScope(ex, $"File '{filePath.ToMaskedString()}' could not be uploaded in box {box.DrabevexId}.");
            return false;
        }
    }

    /// <summary>
    /// For C:\Root\A\f.txt under the sync root C:\Root this returns "A". Path.GetDirectoryName
    /// returns null for a root path, and in that case the method throws InvalidDataException.
    /// </summary>
    private string GetRelativeParentFolderPath(string fullLocalPath)
    {
        string localParentFolderPath = Path.GetDirectoryName(fullLocalPath) ?? throw new InvalidDataException("Could not get parent folder path!");
        return Path.GetRelativePath(syncRootSettingsService.SyncRootPath, localParentFolderPath);
    }
}
