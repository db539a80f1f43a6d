/*
 * Opens Windows Explorer, asynchronously at a given path or directly at the drive's location.
 */
namespace Drabevex.Contracts.Services;

public interface IOpenWindowsExplorerService
{
    Task OpenFolderWithPath(string path);
    void OpenDrabevexDriveInExplorer();
}
