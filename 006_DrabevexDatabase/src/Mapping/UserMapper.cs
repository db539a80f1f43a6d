/*
 * Extension methods that convert between UserEntity and UserModel. HostName and UserId move into
 * and out of the model's DrabevexHostKey, and the four name and SSO strings are copied across
 * unchanged.
 */
using Drabevex.Contracts.Models;
using Drabevex.Database.Entities;

namespace Drabevex.Database.Mapping;

public static class UserMapper
{
    public static UserModel ToModel(this UserEntity entity)
    {
        // UpdatedAt is not carried into the model.
        return new UserModel
        {
            DrabevexHostKey = new DrabevexHostKey
            {
                HostName = entity.HostName,
                UserId = entity.UserId,
            },
            UserName = entity.UserName,
            UserNickName = entity.UserNickName,
            SsoUrl = entity.SsoUrl,
            SsoUrlLogout = entity.SsoUrlLogout,
        };
    }

    /// <summary>
    /// UpdatedAt comes from the clock at the moment of conversion, so a round trip through ToModel
    /// and ToEntity replaces the stored time.
    /// </summary>
    public static UserEntity ToEntity(this UserModel model)
    {
        return new UserEntity
        {
            HostName = model.DrabevexHostKey.HostName,
            UserId = model.DrabevexHostKey.UserId,
            UserName = model.UserName,
            UserNickName = model.UserNickName,
            SsoUrl = model.SsoUrl,
            SsoUrlLogout = model.SsoUrlLogout,
            UpdatedAt = DateTime.UtcNow,
        };
    }
}
