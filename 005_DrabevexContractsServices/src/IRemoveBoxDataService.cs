/*
 * Declares asynchronous operations that remove local data for collections of boxes, folders or
 * files.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IRemoveBoxDataService
{
    Task RemoveAllLocalDataForBoxes(IEnumerable<BoxModel> boxes);

    Task RemoveAllLocalDataForFolders(IEnumerable<FolderModel> folders);

    Task RemoveAllLocalDataForFiles(IEnumerable<FileModel> files);
}
