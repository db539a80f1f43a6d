/*
 * Builds the CF_PLACEHOLDER_CREATE_INFO records used to create placeholders. FromFolder and
 * FromFile choose the flags, attributes and size. CreatePlaceholderInfo fills in the name and
 * identity. GetMetaData and GetBasicInfo supply the size and timestamps. The returned struct
 * stores the identifier's pointer, not a copy of its text, so the SafeCoTaskMemString must outlive
 * any use of the struct.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;
using static Vanara.PInvoke.Kernel32;
using static Vanara.Extensions.FileTimeExtensions;

namespace Drabevex.Drive.Utilities;

[SupportedOSPlatform("windows")]
internal static class CreatePlaceholderInfoUtilities
{
    internal static CF_PLACEHOLDER_CREATE_INFO FromFolder(string folderName, SafeCoTaskMemString folderIdentifier, DateTime? folderCreatedAtUtc)
    {
        // Folders are always marked in sync and have on-demand population disabled, so the
        // platform does not request their children. Their size is always 0.
        var flags = CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_MARK_IN_SYNC | CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_DISABLE_ON_DEMAND_POPULATION;
        var attributes = FileFlagsAndAttributes.FILE_ATTRIBUTE_DIRECTORY;

        return CreatePlaceholderInfo(folderName, folderIdentifier, flags, 0, attributes, folderCreatedAtUtc);
    }

    internal static CF_PLACEHOLDER_CREATE_INFO FromFile(string fileName, SafeCoTaskMemString fileIdentifier, DateTime fileCreatedAtUtc, long fileSize, bool inSync)
    {
        // Passing false yields no flags, so the placeholder is created out of sync.
        var flags = inSync ? CF_PLACEHOLDER_CREATE_FLAGS.CF_PLACEHOLDER_CREATE_FLAG_MARK_IN_SYNC : 0;
        var attributes = FileFlagsAndAttributes.FILE_ATTRIBUTE_NORMAL;

        return CreatePlaceholderInfo(fileName, fileIdentifier, flags, fileSize, attributes, fileCreatedAtUtc);
    }

    private static CF_PLACEHOLDER_CREATE_INFO CreatePlaceholderInfo(string itemName, SafeCoTaskMemString itemIdentifier, CF_PLACEHOLDER_CREATE_FLAGS flags, long fileSizeInBytes, FileFlagsAndAttributes attributes, DateTime? creationTimeUtc)
        => new()
        {
            FileIdentity = itemIdentifier,
            FileIdentityLength = (uint)itemIdentifier.Size,
            RelativeFileName = itemName,
            Flags = flags,
            FsMetadata = GetMetaData(fileSizeInBytes, attributes, creationTimeUtc)
        };

    private static CF_FS_METADATA GetMetaData(long fileSizeInBytes, FileFlagsAndAttributes attributes, DateTime? creationTimeUtc = null)
        => new()
        {
            FileSize = fileSizeInBytes,
            BasicInfo = GetBasicInfo(attributes, creationTimeUtc)
        };

    /// <summary>
    /// Missing creation times fall back to the current UTC time.
    /// </summary>
    private static FILE_BASIC_INFO GetBasicInfo(FileFlagsAndAttributes attributes, DateTime? creationTimeUtc)
    {
        var now = DateTime.UtcNow.ToFileTimeStruct();
        var creationTime = creationTimeUtc.HasValue ? creationTimeUtc.Value.ToFileTimeStruct() : now;

        // All four timestamps get the same value. For example, a file created an hour ago also
        // shows that instant as its last write, access and change time.
        return new()
        {
            FileAttributes = attributes,
            CreationTime = creationTime,
            LastWriteTime = creationTime,
            LastAccessTime = creationTime,
            ChangeTime = creationTime
        };
    }
}
