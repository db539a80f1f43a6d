/*
 * Performs the local database reads and writes behind IDrabevexDbAccessService. Reads pass a query
 * lambda to Read and map the entities to models before returning. Writes pass a lambda to Write
 * that either marks entities through AddOrUpdate and then calls SaveChangesAsync, or deletes with
 * ExecuteDeleteAsync, which runs its statement at once and needs no save. Box, folder and file
 * lookups match host name, user id and item id, the composite key of their tables, through IsItem.
 * Placeholder and sync-state path queries share an at-or-below prefix rule, and migration bypasses
 * Read and Write.
 */
using System.Linq.Expressions;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Database.Context;
using Drabevex.Database.Entities;
using Drabevex.Database.Mapping;
using Drabevex.Database.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Drabevex.Database.Services;

/// <summary>
/// Singleton access to the local database. The context is scoped, so every call opens its own
/// scope through DbContextHelper. Queries do not track, so updates check whether the row exists
/// and then Update or Add the mapped entity.
/// </summary>
public class DrabevexDbAccessService(ILogger logger, IServiceScopeFactory serviceScopeFactory) : IDrabevexDbAccessService
{
    private readonly ILogger _logger = logger;
    private readonly IServiceScopeFactory _serviceScopeFactory = serviceScopeFactory;

    #region APP_RELATED_DB_ACCESS

    /// <summary>
    /// Any exception is logged and turned into false. On a new database every migration is pending,
    /// so the post-migration work receives the full list.
    /// </summary>
    public bool EnsureDbExistsAndIsMigratedToLatest()
    {
        try
        {
            DbContextHelper.ExecuteActionInDbContextScope<DbContextDrabevex>(_serviceScopeFactory, context =>
            {
                // Pending migrations come in applied order; the post-migration work relies on it.
                List<string> pendingMigrations = context.Database.GetPendingMigrations().ToList();
                // The pending list must be read before this call, because after Migrate has
                // applied the migrations GetPendingMigrations returns none and DoPostMigrationWork
                // would not know which ones ran.
                context.Database.Migrate();
                context.DoPostMigrationWork(pendingMigrations);
            });
            return true;
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, "Database could not be created or migrated.");
            return false;
        }
    }

    /// <summary>
    /// A second call with the same key overwrites ObjectType and Value of the existing row, since
    /// Key alone identifies the row.
    /// </summary>
    public Task UpdateAppSetting(string key, string type, string valueSerialized) =>
        Write(async context =>
        {
            await AddOrUpdate(context, new AppSettingEntity { Key = key, ObjectType = type, Value = valueSerialized }, s => s.Key == key);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// Both key and type must match. When no row matches, the result is null.
    /// </summary>
    public Task<string> ReadAppSetting(string key, string type) =>
        Read(context => context.AppSettings
            .Where(s => s.Key == key && s.ObjectType == type)
            .Select(s => s.Value)
            .FirstOrDefaultAsync());

    #endregion

    #region BOX_RELATED_DB_ACCESS

    public Task<IEnumerable<BoxModel>> GetAllBoxes() =>
        Read<IEnumerable<BoxModel>>(async context => (await context.Boxes.ToListAsync()).ToModels().ToList());

    /// <summary>
    /// Filters on host and user, the first two columns of the Boxes key.
    /// </summary>
    public Task<IEnumerable<BoxModel>> GetAllBoxesByServerAndUser(DrabevexHostKey drabevexHostKey) =>
        Read<IEnumerable<BoxModel>>(async context => (await context.Boxes
            .Where(b => b.HostName == drabevexHostKey.HostName && b.UserId == drabevexHostKey.UserId)
            .ToListAsync()).ToModels().ToList());

    public Task InsertOrUpdateBox(BoxModel boxModel) =>
        Write(async context =>
        {
            BoxEntity box = boxModel.ToEntity();
            // The probe matches the full three-part key, so a box whose id already exists under
            // another account is inserted as a new row.
            await AddOrUpdate(context, box, b => b.HostName == box.HostName && b.UserId == box.UserId && b.DrabevexId == box.DrabevexId);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// The foreign keys cascade, so the box's folders and files go with it.
    /// </summary>
    public Task DeleteBox(DrabevexHostKey drabevexHostKey, string drabevexBoxId) =>
        Write(context => context.Boxes
            .Where(b => b.HostName == drabevexHostKey.HostName && b.UserId == drabevexHostKey.UserId && b.DrabevexId == drabevexBoxId)
            .ExecuteDeleteAsync());

    #endregion

    #region FILE_RELATED_DB_ACCESS

    public Task<IEnumerable<FileModel>> GetAllFilesByBox(string drabevexBoxId, DrabevexHostKey drabevexHostKey) =>
        Read<IEnumerable<FileModel>>(async context => (await context.Files
            .Where(f => f.HostName == drabevexHostKey.HostName && f.UserId == drabevexHostKey.UserId && f.ParentFolder.DrabevexBoxId == drabevexBoxId)
            .ToListAsync()).ToModels().ToList());

    public Task InsertOrUpdateFiles(IEnumerable<FileModel> fileModels) =>
        Write(async context =>
        {
            // Every file is marked in one context and written by a single save at the end. Each
            // AddOrUpdate sends its own existence query first, so n files cost n probes before
            // that save.
            foreach (FileEntity file in fileModels.Select(m => m.ToEntity()))
                await AddOrUpdate(context, file, f => f.HostName == file.HostName && f.UserId == file.UserId && f.DrabevexId == file.DrabevexId);
            await context.SaveChangesAsync();
        });

    public Task DeleteFiles(IEnumerable<FileModel> fileModels) =>
        Write(async context =>
        {
            // Each ExecuteDeleteAsync runs immediately, one statement per model. A model without a
            // matching row deletes nothing and raises no error.
            foreach (FileModel file in fileModels)
                await context.Files
                    .Where(f => f.HostName == file.DrabevexHostKey.HostName && f.UserId == file.DrabevexHostKey.UserId && f.DrabevexId == file.DrabevexId)
                    .ExecuteDeleteAsync();
        });

    #endregion

    #region FOLDER_RELATED_DB_ACCESS

    /// <summary>
    /// Returns only the direct children of the folder, with folders and files fetched by two
    /// queries in the same scope. Deeper descendants are not included.
    /// </summary>
    public Task<(IEnumerable<FolderModel>, IEnumerable<FileModel>)> GetSubFolderAndFilesOfParentFolder(string drabevexFolderId, DrabevexHostKey drabevexHostKey) =>
        Read<(IEnumerable<FolderModel>, IEnumerable<FileModel>)>(async context =>
        {
            List<FolderEntity> folders = await context.Folders
                .Where(f => f.HostName == drabevexHostKey.HostName && f.UserId == drabevexHostKey.UserId && f.ParentFolderId == drabevexFolderId)
                .ToListAsync();
            List<FileEntity> files = await context.Files
                .Where(f => f.HostName == drabevexHostKey.HostName && f.UserId == drabevexHostKey.UserId && f.ParentFolderId == drabevexFolderId)
                .ToListAsync();
            return (folders.ToModels().ToList(), files.ToModels().ToList());
        });

    /// <summary>
    /// Filters on the folder's own DrabevexBoxId column, so every folder of the box comes back
    /// regardless of nesting depth.
    /// </summary>
    public Task<IEnumerable<FolderModel>> GetAllFoldersForBox(string drabevexBoxId, DrabevexHostKey drabevexHostKey) =>
        Read<IEnumerable<FolderModel>>(async context => (await context.Folders
            .Where(f => f.HostName == drabevexHostKey.HostName && f.UserId == drabevexHostKey.UserId && f.DrabevexBoxId == drabevexBoxId)
            .ToListAsync()).ToModels().ToList());

    public Task InsertOrUpdateFolders(IEnumerable<FolderModel> folderModels) =>
        Write(async context =>
        {
            foreach (FolderEntity folder in folderModels.Select(m => m.ToEntity()))
                await AddOrUpdate(context, folder, f => f.HostName == folder.HostName && f.UserId == folder.UserId && f.DrabevexId == folder.DrabevexId);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// The files of a deleted folder go with it through the cascading foreign key.
    /// </summary>
    public Task DeleteFolders(IEnumerable<FolderModel> folderModels) =>
        Write(async context =>
        {
            // Only files whose ParentFolderId names this folder cascade. Folders.ParentFolderId
            // has no foreign key, so subfolder rows stay unless they are listed in folderModels
            // too.
            foreach (FolderModel folder in folderModels)
                await context.Folders
                    .Where(f => f.HostName == folder.DrabevexHostKey.HostName && f.UserId == folder.DrabevexHostKey.UserId && f.DrabevexId == folder.DrabevexId)
                    .ExecuteDeleteAsync();
        });

    #endregion

    #region PLACEHOLDER_RELATED_DB_ACCESS

    public Task<int> CountPlaceholders() =>
        Read(context => context.Placeholders.CountAsync());

    public Task InsertOrUpdatePlaceholder(PlaceholderModel placeholder) =>
        Write(async context =>
        {
            // The probe matches on Identifier only. A new identifier with a RelativePathToTarget
            // that is already stored is added as a second row, and the save then fails on the
            // unique path index.
            await AddOrUpdate(context, placeholder.ToEntity(), p => p.Identifier == placeholder.Identifier);
            await context.SaveChangesAsync();
        });

    #endregion

    #region SYNC_ITEM_STATE_RELATED_DB_ACCESS

    public Task InsertOrUpdateItemSyncState(string relativePath, SyncErrorState syncState) =>
        Write(async context =>
        {
            // Keyed by path, so a new state for a known path replaces the old one.
            await AddOrUpdate(context, new ItemSyncStateEntity { RelativePath = relativePath, SyncState = syncState }, s => s.RelativePath == relativePath);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// A null syncState makes the first condition true and every row matches; otherwise only rows
    /// with that state are returned.
    /// </summary>
    public Task<IEnumerable<SyncItemStateModel>> GetAllItemSyncStates(SyncErrorState? syncState = null) =>
        Read<IEnumerable<SyncItemStateModel>>(async context => (await context.ItemSyncStates
            .Where(s => syncState == null || s.SyncState == syncState)
            .ToListAsync()).ToModels().ToList());

    public Task<IEnumerable<SyncItemStateModel>> GetAllItemSyncStatesBelowPath(string relativePath) =>
        Read<IEnumerable<SyncItemStateModel>>(async context => (await context.ItemSyncStates
            .Where(ItemSyncStateAtOrBelow(relativePath))
            .ToListAsync()).ToModels().ToList());

    public Task DeleteAllItemSyncStatesBelowPath(string relativePath) =>
        Write(context => context.ItemSyncStates
            .Where(ItemSyncStateAtOrBelow(relativePath))
            .ExecuteDeleteAsync());

    public Task DeleteAllItemSyncStates() =>
        Write(context => context.ItemSyncStates.ExecuteDeleteAsync());

    #endregion

    /// <summary>
    /// Boxes, then Folders, then Files are queried, stopping at the first hit, so an id found
    /// nowhere costs three queries. The casts give the ?? chain the common type DrabevexItemModel?.
    /// If the id exists in several tables under the account, a box wins over a folder and a folder
    /// over a file.
    /// </summary>
    public Task<DrabevexItemModel?> GetDrabevexItemByKey(DrabevexHostKey drabevexHostKey, string drabevexId, CancellationToken cancellationToken) =>
        Read<DrabevexItemModel?>(async context =>
            (DrabevexItemModel?)(await context.Boxes.FirstOrDefaultAsync(IsItem<BoxEntity>(drabevexHostKey, drabevexId), cancellationToken))?.ToModel()
            ?? (DrabevexItemModel?)(await context.Folders.FirstOrDefaultAsync(IsItem<FolderEntity>(drabevexHostKey, drabevexId), cancellationToken))?.ToModel()
            ?? (await context.Files.FirstOrDefaultAsync(IsItem<FileEntity>(drabevexHostKey, drabevexId), cancellationToken))?.ToModel());

    public Task<BoxModel?> GetBoxByKey(DrabevexHostKey drabevexHostKey, string drabevexId) =>
        Read(async context => (await context.Boxes.FirstOrDefaultAsync(IsItem<BoxEntity>(drabevexHostKey, drabevexId)))?.ToModel());

    public Task<FolderModel?> GetFolderByKey(DrabevexHostKey drabevexHostKey, string drabevexId) =>
        Read(async context => (await context.Folders.FirstOrDefaultAsync(IsItem<FolderEntity>(drabevexHostKey, drabevexId)))?.ToModel());

    public Task<FileModel?> GetFileByKey(DrabevexHostKey drabevexHostKey, string drabevexId) =>
        Read(async context => (await context.Files.FirstOrDefaultAsync(IsItem<FileEntity>(drabevexHostKey, drabevexId)))?.ToModel());

    public Task<PlaceholderModel?> GetPlaceholderByIdentifier(string identifier) =>
        Read(async context => (await context.Placeholders.FirstOrDefaultAsync(p => p.Identifier == identifier))?.ToModel());

    /// <summary>
    /// The unique index on RelativePathToTarget allows at most one match. The argument must be
    /// relative and spelled as stored, because the comparison is on the exact text.
    /// </summary>
    public Task<PlaceholderModel?> GetPlaceholderByRelativePath(string relativePath) =>
        Read(async context => (await context.Placeholders.FirstOrDefaultAsync(p => p.RelativePathToTarget == relativePath))?.ToModel());

    /// <summary>
    /// Removes the placeholder at the path and every placeholder below it. Their PlaceholderFiles
    /// rows go with them through the cascading foreign key.
    /// </summary>
    public Task DeleteAllPlaceholdersBelowPath(string relativeTargetPath) =>
        Write(context => context.Placeholders
            .Where(PlaceholderAtOrBelow(relativeTargetPath))
            .ExecuteDeleteAsync());

    public Task<IEnumerable<PlaceholderModel>> GetAllPlaceholdersBelowPath(string relativeTargetPath) =>
        Read<IEnumerable<PlaceholderModel>>(async context => (await context.Placeholders
            .Where(PlaceholderAtOrBelow(relativeTargetPath))
            .ToListAsync()).ToModels().ToList());

    public Task DeleteAllPlaceholders() =>
        Write(context => context.Placeholders.ExecuteDeleteAsync());

    public Task DeletePlaceholderByIdentifier(string identifier) =>
        Write(context => context.Placeholders.Where(p => p.Identifier == identifier).ExecuteDeleteAsync());

    public Task InsertOrUpdateUser(UserModel userModel) =>
        Write(async context =>
        {
            UserEntity user = userModel.ToEntity();
            // Keyed by host and user, so a repeat call rewrites the names, SSO urls and UpdatedAt
            // of the existing row.
            await AddOrUpdate(context, user, u => u.HostName == user.HostName && u.UserId == user.UserId);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// Only the user row is deleted. Boxes, folders and files of the account have no key to Users
    /// and stay.
    /// </summary>
    public Task DeleteUser(DrabevexHostKey drabevexHostKey) =>
        Write(context => context.Users
            .Where(u => u.HostName == drabevexHostKey.HostName && u.UserId == drabevexHostKey.UserId)
            .ExecuteDeleteAsync());

    public Task<IEnumerable<UserModel>> GetAllUsers() =>
        Read<IEnumerable<UserModel>>(async context => (await context.Users.ToListAsync()).ToModels().ToList());

    public Task<UserModel?> GetUser(DrabevexHostKey drabevexHostKey) =>
        Read(async context => (await context.Users
            .FirstOrDefaultAsync(u => u.HostName == drabevexHostKey.HostName && u.UserId == drabevexHostKey.UserId))?.ToModel());

    /// <summary>
    /// Returns the user with the newest UpdatedAt, or null when no users are stored.
    /// </summary>
    public Task<UserModel?> GetLatestUser() =>
        Read(async context => (await context.Users.OrderByDescending(u => u.UpdatedAt).FirstOrDefaultAsync())?.ToModel());

    /// <summary>
    /// Projects the single column, so only that value is read; the result is null when the account
    /// has no row.
    /// </summary>
    public Task<string?> GetUsersSsoUrl(DrabevexHostKey drabevexHostKey) =>
        Read(context => context.Users
            .Where(u => u.HostName == drabevexHostKey.HostName && u.UserId == drabevexHostKey.UserId)
            .Select(u => u.SsoUrl)
            .FirstOrDefaultAsync());

    public Task<string?> GetUsersSsoUrlLogout(DrabevexHostKey drabevexHostKey) =>
        Read(context => context.Users
            .Where(u => u.HostName == drabevexHostKey.HostName && u.UserId == drabevexHostKey.UserId)
            .Select(u => u.SsoUrlLogout)
            .FirstOrDefaultAsync());

    /// <summary>
    /// Narrows the at-or-below set to file placeholders flagged NeedsSync, so other target types
    /// are left out even when flagged.
    /// </summary>
    public Task<IEnumerable<PlaceholderModel>> GetAllChangedPlaceholderFilesBelowPath(string relativeTargetPath) =>
        Read<IEnumerable<PlaceholderModel>>(async context => (await context.Placeholders
            .Where(PlaceholderAtOrBelow(relativeTargetPath))
            .Where(p => p.NeedsSync && p.PlaceholderTargetType == PlaceholderTargetType.File)
            .ToListAsync()).ToModels().ToList());

    /// <summary>
    /// Returns null both when no hash row exists and when the row's FileHash is null.
    /// </summary>
    public Task<string?> GetHashForFilePlaceholder(string identifier) =>
        Read(context => context.PlaceholderFiles
            .Where(f => f.Identifier == identifier)
            .Select(f => f.FileHash)
            .FirstOrDefaultAsync());

    public Task InsertOrUpdateFileHash(string identifier, string fileHash) =>
        Write(async context =>
        {
            // Because of the foreign key, the insert needs a Placeholders row with this identifier
            // already stored.
            await AddOrUpdate(context, new PlaceholderFileEntity { Identifier = identifier, FileHash = fileHash }, f => f.Identifier == identifier);
            await context.SaveChangesAsync();
        });

    /// <summary>
    /// The ! drops nullability, so a query that finds nothing passes null through as TResult.
    /// </summary>
    private Task<TResult> Read<TResult>(Func<DbContextDrabevex, Task<TResult?>> dbFunc) =>
        DbContextHelper.ExecuteTaskWithReturnTypeInDbContextScope<DbContextDrabevex, TResult>(_serviceScopeFactory, dbFunc)!;

    private Task Write(Func<DbContextDrabevex, Task> dbFunc) =>
        DbContextHelper.ExecuteTaskInDbContextScope<DbContextDrabevex>(_serviceScopeFactory, dbFunc);

    /// <summary>
    /// Marks the entity for update when a row matches, else for insert; the caller saves.
    /// </summary>
    private static async Task AddOrUpdate<TEntity>(DbContextDrabevex context, TEntity entity, Expression<Func<TEntity, bool>> existing)
        where TEntity : class
    {
        // Existence is checked with the caller's predicate, not the entity's tracked key. Update
        // marks every property modified, so the save rewrites all columns of the row, not only the
        // changed ones.
        if (await context.Set<TEntity>().AnyAsync(existing))
            context.Update(entity);
        else
            context.Add(entity);
    }

    /// <summary>
    /// Returned as an expression rather than a delegate so EF can translate it to SQL. The
    /// constraint lets one predicate serve boxes, folders and files through the DrabevexItemEntity
    /// properties they share.
    /// </summary>
    private static Expression<Func<TEntity, bool>> IsItem<TEntity>(DrabevexHostKey drabevexHostKey, string drabevexId)
        where TEntity : DrabevexItemEntity =>
        e => e.HostName == drabevexHostKey.HostName && e.UserId == drabevexHostKey.UserId && e.DrabevexId == drabevexId;

    /// <summary>
    /// The path itself and everything inside it: "Box1" matches "Box1" and "Box1\a.txt", not
    /// "Box10".
    /// </summary>
    private static Expression<Func<PlaceholderEntity, bool>> PlaceholderAtOrBelow(string relativePath)
    {
        // The separator is the platform's, giving "Box1\" on Windows and "Box1/" elsewhere, so
        // stored paths must use the same separator to match the prefix.
        string prefix = relativePath + Path.DirectorySeparatorChar;
        return p => p.RelativePathToTarget == relativePath || p.RelativePathToTarget.StartsWith(prefix);
    }

    private static Expression<Func<ItemSyncStateEntity, bool>> ItemSyncStateAtOrBelow(string relativePath)
    {
        // Applies the same prefix rule as PlaceholderAtOrBelow, for sync-state rows.
        string prefix = relativePath + Path.DirectorySeparatorChar;
        return s => s.RelativePath == relativePath || s.RelativePath.StartsWith(prefix);
    }
}
