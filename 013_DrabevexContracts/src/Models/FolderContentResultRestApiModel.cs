/*
 * A folder listing: an optional root folder, a tuple of child folders and files, and the API
 * result.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

public class FolderContentResultRestApiModel
{
    public FolderModel? RootFolder { get; set; }
    public (IEnumerable<FolderModel> folders, IEnumerable<FileModel> files) Items { get; set; }
    public FolderContentResultRestApi ResultRestApi { get; set; }
}
