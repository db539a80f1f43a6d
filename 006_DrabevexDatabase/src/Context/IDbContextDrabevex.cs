using Drabevex.Database.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Drabevex.Database.Context;

/// <summary>
/// Context contract exposing the same sets as DbContextDrabevex, so code can depend on it rather
/// than the concrete context.
/// </summary>
public interface IDbContextDrabevex
{
    /// <summary>
    /// Provides access to database related information and operations for this context.
    /// </summary>
    DatabaseFacade Database { get; }

    DbSet<AppSettingEntity> AppSettings { get; set; }
    DbSet<BoxEntity> Boxes { get; set; }
    DbSet<FileEntity> Files { get; set; }
    DbSet<FolderEntity> Folders { get; set; }
    DbSet<ItemSyncStateEntity> ItemSyncStates { get; set; }
    DbSet<PlaceholderEntity> Placeholders { get; set; }
    DbSet<UserEntity> Users { get; set; }
    DbSet<PlaceholderFileEntity> PlaceholderFiles { get; set; }
}
