using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan Placeholder-entiteter och modeller.
/// </summary>
public static class PlaceholderMapper
{
    /// <summary>
    /// Konverterar en Placeholder entity till en modell.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>PlaceholderModel med samma värden som entiteten</returns>
    public static PlaceholderModel ToModel(this PlaceholderEntity entity)
    {
        // All fields are copied one to one. The file hash lives in a separate table and is not
        // part of this model. CreatedAt stays nullable, with no default filled in.
        return new PlaceholderModel
        {
            Identifier = entity.Identifier,
            RelativePathToTarget = entity.RelativePathToTarget,
            FileSize = entity.FileSize,
            ParentId = entity.ParentId,
            PlaceholderTargetType = entity.PlaceholderTargetType,
            CreatedAt = entity.CreatedAt,
            LastContentChangedAt = entity.LastContentChangedAt,
            NeedsSync = entity.NeedsSync
        };
    }

    /// <summary>
    /// Konverterar en Placeholder modell till en entitet.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>PlaceholderEntity med samma värden som modellen</returns>
    public static PlaceholderEntity ToEntity(this PlaceholderModel model)
    {
        // RelativePathToTarget is required and has a unique index, so two placeholders pointing at
        // the same path cannot both be saved. Deleting a placeholder row also removes its file
        // hash row through a cascade.
        return new PlaceholderEntity
        {
            Identifier = model.Identifier,
            RelativePathToTarget = model.RelativePathToTarget,
            FileSize = model.FileSize,
            ParentId = model.ParentId,
            PlaceholderTargetType = model.PlaceholderTargetType,
            CreatedAt = model.CreatedAt,
            LastContentChangedAt = model.LastContentChangedAt,
            NeedsSync = model.NeedsSync
        };
    }
}
