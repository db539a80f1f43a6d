/*
 * Answers questions about a path's placeholder state by reading its file attributes through
 * FileInfo, so each call reads the attributes from the file system again. A missing path reads as
 * all bits set, and the checks are written so that this value is never taken as every flag being
 * present.
 */
using Drabevex.Contracts.Services;
using System.IO;
using Vanara.PInvoke;

namespace Drabevex.Drive.Services;

public class ReadPlaceholderInfoService : IReadPlaceholderInfoService
{
    #region Public Methods

    public bool IsPinned(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);
        // The all-bits value would pass HasFlag for any flag, so it is ruled out first, and a
        // missing path is therefore not pinned. IsUnpinned and IsHidden use the same guard.
        return !((uint)attributes).Equals(uint.MaxValue) && attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_PINNED);
    }

    public bool IsDownloaded(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);
        // A file counts as downloaded only when it is neither unpinned nor recalled on data
        // access. For a missing path the UNPINNED bit is set, so this returns false without a
        // separate check.
        return !attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_UNPINNED) && !attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_RECALL_ON_DATA_ACCESS);
    }

    public bool IsUnpinned(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);
        return !((uint)attributes).Equals(uint.MaxValue) && attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_UNPINNED);
    }

    public bool IsDirectory(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);

        if (attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_DIRECTORY))
        {
            // Reached both for real directories and for the all-bits value of a missing path, and
            // only the former returns true.
            return !((uint)attributes).Equals(uint.MaxValue);
        }

        return false;
    }

    public bool IsHidden(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);
        return !((uint)attributes).Equals(uint.MaxValue) && attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_HIDDEN);
    }

    private static FileFlagsAndAttributes ReadFileAttributes(string filePath)
    {
        // FileInfo does not throw for a missing path; its Attributes getter then returns all bits set.
        return (FileFlagsAndAttributes)new FileInfo(filePath).Attributes;
    }

    public bool IsLocalOnlyFolder(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);

        // Counts only directories without the reparse point attribute. A missing path fails
        // IsDirectory and yields false.
        return IsDirectory(filePath) && !attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_REPARSE_POINT);
    }

    public bool IsLocalOnlyFile(string filePath)
    {
        FileFlagsAndAttributes attributes = ReadFileAttributes(filePath);
        // Hidden files are never counted. A missing path yields false, because its all-bits value
        // includes the hidden bit.
        return !IsDirectory(filePath) && !attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_HIDDEN) && !attributes.HasFlag(FileFlagsAndAttributes.FILE_ATTRIBUTE_REPARSE_POINT);
    }

    #endregion
}
