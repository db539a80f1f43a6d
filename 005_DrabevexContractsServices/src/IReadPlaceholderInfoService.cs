/*
 * Answers yes-or-no questions about the item at a path: downloaded, pinned, unpinned, directory,
 * hidden, or a local-only file or folder.
 */
namespace Drabevex.Contracts.Services;

public interface IReadPlaceholderInfoService
{
    bool IsDownloaded(string filePath);
    bool IsPinned(string filePath);
    bool IsUnpinned(string filePath);
    bool IsDirectory(string filePath);
    bool IsHidden(string filePath);
    bool IsLocalOnlyFolder(string filePath);
    bool IsLocalOnlyFile(string filePath);
}
