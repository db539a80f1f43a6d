using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan File-entiteter och modeller.
/// </summary>
public static class FileMapper
{
    /// <summary>
    /// Konverterar en File entity till en modell.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>FileModel med samma värden som entiteten</returns>
    public static FileModel ToModel(this FileEntity entity)
    {
        // ModifiedAt is stored in the Files table but is not copied to the model, so it is lost
        // when reading. HostName and UserId together form the host key, which is part of the
        // composite primary key.
        return new FileModel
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
            Size = entity.Size
        };
    }

    /// <summary>
    /// Konverterar en File modell till en entitet.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>FileEntity med samma värden som modellen</returns>
    public static FileEntity ToEntity(this FileModel model)
    {
        // A null parent becomes an empty string because ParentFolderId is required in the Files
        // table. A null CreatedAt is stamped with the current UTC time, so converting the same
        // model twice can give two different timestamps. ModifiedAt is left at its default value.
        return new FileEntity
        {
            HostName = model.DrabevexHostKey.HostName,
            UserId = model.DrabevexHostKey.UserId,
            DrabevexId = model.DrabevexId,
            Name = model.Name,
            Description = model.Description,
            ParentFolderId = model.ParentFolderId ?? string.Empty,
            CreatedAt = model.CreatedAt ?? DateTime.UtcNow,
            Size = model.Size
        };
    }
}
