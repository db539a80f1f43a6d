using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;


namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan DrabevexItemEntity och DrabevexItemModel.
/// </summary>
public static class DrabevexEntityMapper
{
    /// <summary>
    /// Konverterar en DrabevexItemEntity till en DrabevexItemModel.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>DrabevexItemModel med samma värden som entiteten</returns>
    public static DrabevexItemModel ToModel(this DrabevexItemEntity entity)
    {
        // Only the shared identity fields and the descriptive fields are copied. HostName and
        // UserId are wrapped in a host key, matching the way the box, folder and file mappers
        // build it.
        return new DrabevexItemModel
        {
            DrabevexHostKey = new DrabevexHostKey
            {
                HostName = entity.HostName,
                UserId = entity.UserId
            },
            DrabevexId = entity.DrabevexId,
            Name = entity.Name,
            Description = entity.Description
        };
    }

    /// <summary>
    /// Konverterar en DrabevexItemModel till en DrabevexItemEntity.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>DrabevexItemEntity med samma värden som modellen</returns>
    public static DrabevexItemEntity ToEntity(this DrabevexItemModel model)
    {
        // The host key must not be null, because both of its parts are read without a null check.
        // No fields specific to a box, folder or file are set here.
        return new DrabevexItemEntity
        {
            HostName = model.DrabevexHostKey.HostName,
            UserId = model.DrabevexHostKey.UserId,
            DrabevexId = model.DrabevexId,
            Name = model.Name,
            Description = model.Description
        };
    }
}
