/*
 * Splits culture keys into the three generic entries (ShowDevEnglish, ShowKey, FollowSystem) and
 * everything else. IsReal is the plain negation, so any new key counts as real.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.Extensions
{
    public static class CultureInfoKeyExtensions
    {
        public static bool IsGeneric(this CultureInfoKey key)
        {
            return key == CultureInfoKey.ShowDevEnglish
                   || key == CultureInfoKey.ShowKey
                   || key == CultureInfoKey.FollowSystem;
        }

        public static bool IsReal(this CultureInfoKey key)
        {
            return !IsGeneric(key);
        }
    }
}
