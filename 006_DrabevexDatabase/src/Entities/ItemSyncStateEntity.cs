/*
 * Stores one SyncErrorState per RelativePath, which is the primary key, so each path has at most
 * one row.
 */
using Drabevex.Contracts.Enums;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

[PrimaryKey(nameof(RelativePath))]
public class ItemSyncStateEntity
{
    public required string RelativePath { get; set; }

    public SyncErrorState SyncState { get; set; }
}
