using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan Folder-entiteter och modeller.
/// </summary>
public static class FolderMapper
{
    /// <summary>
    /// Konverterar en Folder entity till en modell.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>FolderModel med samma värden som entiteten</returns>
    public static FolderModel ToModel(this FolderEntity entity)
    {
        // ModifiedAt is stored in the Folders table but is not copied to the model. ParentFolderId
        // is nullable in this table and passes through as it is.
        return new FolderModel
        {
            DrabevexHostKey = new DrabevexHostKey
            {
                HostName = entity.HostName,
                UserId = entity.UserId
            },
            DrabevexId = entity.DrabevexId,
            Name = entity.Name,
            Description = entity.Description,
            ParentFolderId = entity.ParentFolderId,
            CreatedAt = entity.CreatedAt,
            DrabevexBoxId = entity.DrabevexBoxId
        };
    }

    /// <summary>
    /// Konverterar en Folder modell till en entitet.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>FolderEntity med samma värden som modellen</returns>
    public static FolderEntity ToEntity(this FolderModel model)
    {
        // A null parent is stored as null, so the value survives a round trip.
        // A null CreatedAt becomes the current UTC time. DrabevexBoxId must name an
        // existing box for the same host and user, because the foreign key requires it.
        return new FolderEntity
        {
            HostName = model.DrabevexHostKey.HostName,
            UserId = model.DrabevexHostKey.UserId,
            DrabevexId = model.DrabevexId,
            Name = model.Name,
            Description = model.Description,
            ParentFolderId = model.ParentFolderId,
            CreatedAt = model.CreatedAt ?? DateTime.UtcNow,
            DrabevexBoxId = model.DrabevexBoxId
        };
    }
}
