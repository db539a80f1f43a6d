/*
 * Decides whether a full file path is excluded from sync or is a temporary file. It marks single
 * files, or a folder's system files, as excluded.
 */
namespace Drabevex.Contracts.Services;

public interface IExcludeFilesFromSyncService
{
    bool ShouldBeExcluded(string fullFilePath);
    bool IsTempFile(string fullFilePath);
    void SetFileToExcluded(string fullFilePath);
    void SetAllSystemFilesInFolderToExcluded(string folderPath);
}
