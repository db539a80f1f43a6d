/*
 * Lists local items in the sync root and the not-yet-synced folders and files under a parent path.
 * It also checks a relative folder path for pending local changes.
 */
namespace Drabevex.Contracts.Services;

public interface IDetectLocalChangesService
{
    IEnumerable<string> GetLocalFilesAndFoldersInSyncRoot();
    IEnumerable<string> GetUnsyncedLocalFolders(string parentFolderPath);
    IEnumerable<string> GetUnsyncedLocalFiles(string parentFolderPath);
    Task<bool> HasPendingLocalChanged(string relativeFolderPath);
}
