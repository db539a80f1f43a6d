/*
 * Defines the reads and writes to the local database. It covers app settings stored as serialized
 * strings tagged by key and type, plus boxes, folders, files, users, placeholders, file hashes and
 * per-path sync error states. Remote items are looked up by a DrabevexHostKey together with their
 * id. Placeholders and sync states are found by identifier or by relative path. Single-record
 * lookups return nullable results, so callers must handle a missing row.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IDrabevexDbAccessService
{
    #region APP_RELATED_DB_ACCESS

    /// <summary>
    /// The only synchronous member; every other member returns a task.
    /// </summary>
    bool EnsureDbExistsAndIsMigratedToLatest();
    /// <summary>
    /// The value arrives already serialized and tagged with its type name; ReadAppSetting takes the
    /// same key and type pair and returns the string for the caller to deserialize.
    /// </summary>
    Task UpdateAppSetting(string key, string type, string valueSerialized);
    Task<string> ReadAppSetting(string key, string type);
    #endregion

    #region BOX_RELATED_DB_ACCESS

    Task<IEnumerable<BoxModel>> GetAllBoxes();
    /// <summary>
    /// Filters boxes by host key, whereas GetAllBoxes takes no filter.
    /// </summary>
    Task<IEnumerable<BoxModel>> GetAllBoxesByServerAndUser(DrabevexHostKey drabevexHostKey);
    Task InsertOrUpdateBox(BoxModel boxModel);
    /// <summary>
    /// Deletes by host key and box id alone, without needing the model.
    /// </summary>
    Task DeleteBox(DrabevexHostKey drabevexHostKey, string drabevexBoxId);

    #endregion

    #region FILE_RELATED_DB_ACCESS

    /// <summary>
    /// Takes the box id first and the host key second, the reverse of DeleteBox and the ByKey
    /// lookups; the folder queries below use the same id-then-key order.
    /// </summary>
    Task<IEnumerable<FileModel>> GetAllFilesByBox(string drabevexBoxId, DrabevexHostKey drabevexHostKey);
    Task InsertOrUpdateFiles(IEnumerable<FileModel> fileModels);
    Task DeleteFiles(IEnumerable<FileModel> fileModels);

    #endregion

    #region FOLDER_RELATED_DB_ACCESS

    /// <summary>
    /// Returns a tuple whose first item holds folders and second item files for the given parent
    /// folder id.
    /// </summary>
    Task<(IEnumerable<FolderModel>, IEnumerable<FileModel>)> GetSubFolderAndFilesOfParentFolder(string drabevexFolderId, DrabevexHostKey drabevexHostKey);
    Task<IEnumerable<FolderModel>> GetAllFoldersForBox(string drabevexBoxId, DrabevexHostKey drabevexHostKey);
    Task InsertOrUpdateFolders(IEnumerable<FolderModel> folderModels);
    Task DeleteFolders(IEnumerable<FolderModel> folderModels);

    #endregion

    #region PLACEHOLDER_RELATED_DB_ACCESS
    Task<int> CountPlaceholders();
    Task InsertOrUpdatePlaceholder(PlaceholderModel placeholder);
    #endregion

    #region SYNC_ITEM_STATE_RELATED_DB_ACCESS
    /// <summary>
    /// Sync error states are kept per relative path; GetAllItemSyncStates takes an optional state
    /// that defaults to null.
    /// </summary>
    Task InsertOrUpdateItemSyncState(string relativePath, SyncErrorState syncState);
    Task<IEnumerable<SyncItemStateModel>> GetAllItemSyncStates(SyncErrorState? syncState = null);
    Task<IEnumerable<SyncItemStateModel>> GetAllItemSyncStatesBelowPath(string relativePath);
    Task DeleteAllItemSyncStatesBelowPath(string relativePath);
    Task DeleteAllItemSyncStates();
    #endregion


    /// <summary>
    /// The only database lookup that takes a cancellation token; it returns the general
    /// DrabevexItemModel, while the three below return a typed box, folder or file model.
    /// </summary>
    Task<DrabevexItemModel?> GetDrabevexItemByKey(DrabevexHostKey drabevexHostKey, string drabevexId, CancellationToken cancellationToken);
    Task<BoxModel?> GetBoxByKey(DrabevexHostKey drabevexHostKey, string drabevexId);
    Task<FolderModel?> GetFolderByKey(DrabevexHostKey drabevexHostKey, string drabevexId);
    Task<FileModel?> GetFileByKey(DrabevexHostKey drabevexHostKey, string drabevexId);

    /// <summary>
    /// Placeholders can be reached either by identifier or by relative path, and both lookups may
    /// return null.
    /// </summary>
    Task<PlaceholderModel?> GetPlaceholderByIdentifier(string identifier);
    Task<PlaceholderModel?> GetPlaceholderByRelativePath(string relativePath);
    Task DeleteAllPlaceholdersBelowPath(string relativeTargetPath);
    Task<IEnumerable<PlaceholderModel>> GetAllPlaceholdersBelowPath(string relativeTargetPath);
    Task DeleteAllPlaceholders();
    Task DeletePlaceholderByIdentifier(string identifier);

    Task InsertOrUpdateUser(UserModel userModel);
    Task DeleteUser(DrabevexHostKey drabevexHostKey);
    Task<IEnumerable<UserModel>> GetAllUsers();
    Task<UserModel?> GetUser(DrabevexHostKey drabevexHostKey);
    /// <summary>
    /// Returns a nullable user, so an empty user table must be handled by the caller.
    /// </summary>
    Task<UserModel?> GetLatestUser();
    /// <summary>
    /// SSO login and logout URLs are read per host key and may be null.
    /// </summary>
    Task<string?> GetUsersSsoUrl(DrabevexHostKey drabevexHostKey);
    Task<string?> GetUsersSsoUrlLogout(DrabevexHostKey drabevexHostKey);
    Task<IEnumerable<PlaceholderModel>> GetAllChangedPlaceholderFilesBelowPath(string relativeTargetPath);

    /// <summary>
    /// Hashes are stored per placeholder identifier as strings; the read may return null.
    /// </summary>
    Task<string?> GetHashForFilePlaceholder(string identifier);

    Task InsertOrUpdateFileHash(string identifier, string fileHash);
}
