/*
 * A user row keyed by HostName and UserId, which the Column order places first. UserMapper sets
 * UpdatedAt to the current UTC time whenever it converts a model into an entity.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Drabevex.Database.Entities;

[PrimaryKey(nameof(HostName), nameof(UserId))]
public class UserEntity
{
    [Column(Order = 0)]
    public required string HostName { get; set; }

    [Column(Order = 1)]
    public required string UserId { get; set; }

    public required string UserName { get; set; }

    public required string UserNickName { get; set; }

    public required string SsoUrl { get; set; }

    public required string SsoUrlLogout { get; set; }

    public required DateTime UpdatedAt { get; set; }
}
