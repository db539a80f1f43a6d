/*
 * Wraps file-system work: deleting, moving, listing and checking files and folders, ensuring a
 * folder exists and clearing its contents. It also counts items and reads file metadata through
 * IFileInfoWrapper. The counting call returns folder and file counts together with access-denied
 * exceptions and their descriptions, so a partial count can still be reported.
 */
namespace Drabevex.Contracts.Services;

public interface IFileExplorerInteractionService
{
    void DeleteFile(string filePath);
    void DeleteFolder(string folderPath);
    /// <summary>
    /// GetChildFolders and GetFiles take a single folder; the BelowPath variants further down cover
    /// a whole folder tree by name.
    /// </summary>
    IEnumerable<string> GetChildFolders(string fullPath);
    IEnumerable<string> GetFiles(string fullPath);
    bool FolderExists(string fullPath);
    bool FileExists(string fullPath);
    void MoveFolder(string oldFullPath, string newFullPath);
    void MoveFile(string oldFullPath, string newFullPath);
    (int foldersCount, int filesCount, IList<(Exception exception, string description)> accessDeniedExceptions) CountFilesAndFolders(string path, bool countRootFolder = true);
    void EnsureFolderExists(string folderPath);
    /// <summary>
    /// Empties a folder's content, as distinct from DeleteFolder, which takes the folder itself.
    /// </summary>
    void CleanupFolderContent(string folderPath);
    IEnumerable<string> GetAllFoldersBelowPath(string folderPath);
    IEnumerable<string> GetAllFilesBelowPath(string folderPath);
    IEnumerable<string> GetFilesAndFoldersByPath(string folderPath);
    string GetParentFolderPath(string folderPath);
    IFileInfoWrapper GetFileInfo(string filePath);
}

/// <summary>
/// Read-only view of a file's full path, name, length and UTC creation and last-write times, as
/// returned by GetFileInfo.
/// </summary>
public interface IFileInfoWrapper
{
    string FullName { get; }
    string Name { get; }
    long Length { get; }
    DateTime CreationTimeUtc { get; }
    DateTime LastWriteTimeUtc { get; }
}
