using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;


namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan ItemSyncState-entiteter och modeller.
/// </summary>
public static class ItemSyncStateMapper
{
    #region Conversion methods
    /// <summary>
    /// Konverterar en ItemSyncState entity till en modell.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>SyncItemStateModel med samma värden som entiteten</returns>
    public static SyncItemStateModel ToModel(this ItemSyncStateEntity entity)
    {
        // RelativePath is the primary key, so it identifies exactly one row. SyncState is copied
        // directly and is stored as an integer in the database.
        return new SyncItemStateModel
        {
            RelativePath = entity.RelativePath,
            SyncState = entity.SyncState
        };
    }

    /// <summary>
    /// Konverterar en ItemSyncState modell till en entitet.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>ItemSyncStateEntity med samma värden som modellen</returns>
    public static ItemSyncStateEntity ToEntity(this SyncItemStateModel model)
    {
        // Converting a model with an existing RelativePath gives an entity with the same key.
        // Adding that entity as new rather than updating the existing row conflicts with the
        // stored row.
        return new ItemSyncStateEntity
        {
            RelativePath = model.RelativePath,
            SyncState = model.SyncState
        };
    }

    #endregion

}
