/*
 * Creates placeholders for assets, boxes, folders and files. Folder and file placeholders also
 * take the parent folder's relative path, while a box needs only its model and identifier.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface ICreatePlaceholderService
{
    void CreatePlaceholderFromAssetFileInfo(IFileInfoWrapper fileInfo);
    void CreatePlaceholderForBox(BoxModel box, string identifier);
    void CreatePlaceholderForFolder(FolderModel folder, string identifier, string relativeParentfolderPath);
    void CreatePlaceholderForFile(FileModel file, string identifier, string relativeParentfolderPath);
}
