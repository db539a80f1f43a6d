/*
 * Deletes boxes, folders and files from the local file system by identifier; a box delete also
 * takes its name.
 */
namespace Drabevex.Contracts.Services;

public interface IDeleteFromFilesystemService
{
    Task DeleteFolderFromFilesystem(string identifier);
    Task DeleteBoxFromFilesystem(string identifier, string boxName);
    Task DeleteFileFromFilesystem(string identifier);
}
