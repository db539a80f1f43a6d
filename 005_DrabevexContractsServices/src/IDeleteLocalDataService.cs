/*
 * Removes local data for a whole box, a folder or a file, each given as its model.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IDeleteLocalDataService
{
    Task RemoveAllLocalDataForBox(BoxModel box);
    Task RemoveLocalDataForFolder(FolderModel folder);
    Task RemoveLocalDataForFile(FileModel file);
}
