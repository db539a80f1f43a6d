/*
 * Packs a four-part Version into a long and back, with 16 bits per part, from Major in the top
 * bits down to Revision in the lowest.
 */
namespace Drabevex.Utilities.System;

public static class VersionUtilities
{
    public static Version ToVersion(long version)
    {
        if (version <= 0)
        {
            return new Version(0,0,0,0);
        }
        var major = (int)(version >> 48);
        var minor = (int)((version >> 32) & 0xFFFF);
        var build = (int)((version >> 16) & 0xFFFF);
        var revision = (int)(version & 0xFFFF);

        return new Version(major, minor, build, revision);
    }

    public static long ToLong(this Version version)
    {
        var major = (long)version.Major;
        var minor = (long)version.Minor;
        // Version reports an undefined Build or Revision as -1, so each is clamped to 0 before
        // shifting. For example, 1.2 packs the same as 1.2.0.0.
        var build = (long)Math.Max(version.Build, 0);
        var revision = (long)Math.Max(version.Revision, 0);

        return (major << 48) | (minor << 32) | (build << 16) | revision;
    }
}
