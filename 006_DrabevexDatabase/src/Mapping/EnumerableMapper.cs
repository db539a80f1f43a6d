using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan entity-listor och modell-listor.
/// </summary>
public static class EnumerableMapper
{
    /// <summary>
    /// Konverterar en lista av Box entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av BoxModel med samma värden som entiteterna</returns>
    public static IEnumerable<BoxModel> ToModels(this IEnumerable<BoxEntity> entities)
    {
        // Select is deferred, so every mapper here converts lazily. Each enumeration maps the
        // source again and creates new model instances. If the source is an Entity Framework
        // query, the query runs again each time it is enumerated. Materialise with ToList when the
        // result is read more than once or is used after the context is disposed.
        return entities.Select(entity => entity.ToModel());
    }

    /// <summary>
    /// Konverterar en lista av Folder entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av FolderModel med samma värden som entiteterna</returns>
    public static IEnumerable<FolderModel> ToModels(this IEnumerable<FolderEntity> entities)
    {
        return entities.Select(entity => entity.ToModel());
    }

    /// <summary>
    /// Konverterar en lista av File entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av FileModel med samma värden som entiteterna</returns>
    public static IEnumerable<FileModel> ToModels(this IEnumerable<FileEntity> entities)
    {
        return entities.Select(entity => entity.ToModel());
    }

    /// <summary>
    /// Konverterar en lista av User entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av UserModel med samma värden som entiteterna</returns>
    public static IEnumerable<UserModel> ToModels(this IEnumerable<UserEntity> entities)
    {
        return entities.Select(entity => entity.ToModel());
    }

    /// <summary>
    /// Konverterar en lista av Placeholder entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av PlaceholderModel med samma värden som entiteterna</returns>
    public static IEnumerable<PlaceholderModel> ToModels(this IEnumerable<PlaceholderEntity> entities)
    {
        return entities.Select(entity => entity.ToModel());
    }

    /// <summary>
    /// Konverterar en lista av SyncItemState entiteter till en lista av modeller.
    /// </summary>
    /// <param name="entities">Entiteterna att konvertera</param>
    /// <returns>Lista av SyncItemStateModel med samma värden som entiteterna</returns>
    public static IEnumerable<SyncItemStateModel> ToModels(this IEnumerable<ItemSyncStateEntity> entities)
    {
        return entities.Select(entity => entity.ToModel());
    }
}
