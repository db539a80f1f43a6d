/*
 * Maps a full local path to its parent folder id or box id; either result may be null.
 */
namespace Drabevex.Contracts.Services;

public interface IGetDrabevexInfoFromPathService
{
    Task<string?> GetParentFolderIdFromPath(string fullLocalPath);
        
    Task<string?> GetBoxId(string fullLocalFilePath);
}
