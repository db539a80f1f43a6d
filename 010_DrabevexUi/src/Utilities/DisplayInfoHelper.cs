/*
 * Builds a "name (host)" label, using the user id when the nickname is null or empty.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Ui.Utilities;

internal static class DisplayInfoHelper
{
    internal static string CreateDisplayInfoFromUser(UserModel user)
    {
        return $"{(string.IsNullOrEmpty(user.UserNickName) ? user.DrabevexHostKey.UserId : user.UserNickName)} ({user.DrabevexHostKey.HostName})";
    }
}
