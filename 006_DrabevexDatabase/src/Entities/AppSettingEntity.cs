/*
 * A key/value setting row keyed by Key, with an ObjectType string stored beside a nullable Value.
 */
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

[PrimaryKey(nameof(Key))]
public class AppSettingEntity
{
    public required string Key { get; set; }

    public required string ObjectType { get; set; }

    public string? Value { get; set; }
}
