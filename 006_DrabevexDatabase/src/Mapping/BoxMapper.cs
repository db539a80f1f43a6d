/*
 * Converts between BoxEntity and BoxModel in both directions. The entity's HostName and UserId
 * columns become the model's DrabevexHostKey and back. The model's optional access interval is
 * stored as two nullable columns, one for each bound.
 */
using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

/// <summary>
/// Extension methods för konvertering mellan Box-entiteter och modeller.
/// </summary>
public static class BoxMapper
{
    /// <summary>
    /// Konverterar en Box entity till en modell.
    /// </summary>
    /// <param name="entity">Entiteten att konvertera</param>
    /// <returns>BoxModel med samma värden som entiteten</returns>
    public static BoxModel ToModel(this BoxEntity entity)
    {
        // A null OriginalName falls back to Name. The interval is built only when at least one
        // bound is set, and a missing bound is widened to the open end. For example, a null start
        // with a set end gives StartAt = DateTimeOffset.MinValue and keeps the end. When both
        // bounds are null, AccessValidityInterval is null.
        return new BoxModel
        {
            DrabevexHostKey = new DrabevexHostKey
            {
                HostName = entity.HostName,
                UserId = entity.UserId
            },
            DrabevexId = entity.DrabevexId,
            Name = entity.Name,
            Description = entity.Description,
            OriginalName = entity.OriginalName ?? entity.Name,
            BoxType = entity.BoxType,
            ExpiresAt = entity.ExpiresAt,
            LastContentChangedAt = entity.LastContentChangedAt,
            Bytes = entity.Bytes,
            RootFolderId = entity.RootFolderId,
            SelectedForSync = entity.SelectedForSync,
            AccessValidityInterval = ((entity.AccessValidityIntervalStartAt != null || entity.AccessValidityIntervalEndAt != null)
                ? new Contracts.Models.AccessValidityIntervalModel
                {
                    StartAt = entity.AccessValidityIntervalStartAt ?? DateTimeOffset.MinValue,
                    EndAt = entity.AccessValidityIntervalEndAt ?? DateTimeOffset.MaxValue
                }
                : null)
        };
    }

    /// <summary>
    /// Konverterar en Box modell till en entitet.
    /// </summary>
    /// <param name="model">Modellen att konvertera</param>
    /// <returns>BoxEntity med samma värden som modellen</returns>
    public static BoxEntity ToEntity(this BoxModel model)
    {
        // The fallbacks are not undone here, so a start widened to MinValue is written back as
        // MinValue rather than null. A null AccessValidityInterval stores null in both columns.
        // DrabevexHostKey is dereferenced directly, so it must not be null.
        return new BoxEntity
        {
            HostName = model.DrabevexHostKey.HostName,
            UserId = model.DrabevexHostKey.UserId,
            DrabevexId = model.DrabevexId,
            Name = model.Name,
            Description = model.Description,
            OriginalName = model.OriginalName,
            BoxType = model.BoxType,
            ExpiresAt = model.ExpiresAt,
            LastContentChangedAt = model.LastContentChangedAt,
            Bytes = model.Bytes,
            RootFolderId = model.RootFolderId,
            SelectedForSync = model.SelectedForSync,
            AccessValidityIntervalStartAt = model.AccessValidityInterval?.StartAt,
            AccessValidityIntervalEndAt = model.AccessValidityInterval?.EndAt
        };
    }
}
