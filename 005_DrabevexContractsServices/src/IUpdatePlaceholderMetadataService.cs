/*
 * Declares asynchronous calls that set metadata on a placeholder path for a box, folder or file,
 * each with a tooltip prefix. It also declares synchronous calls that update a placeholder's size
 * and date properties, and its size after a download.
 */
using System.Threading.Tasks;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IUpdatePlaceholderMetadataService
{
    Task SetBoxMetaDataForPlaceholder(string pathPlaceholder, BoxModel box, string tooltipPrefix);
    Task SetFolderMetaDataForPlaceholder(string pathPlaceholder, FolderModel folder, string tooltipPrefix);
    Task SetFileMetaDataForPlaceholder(string pathPlaceholder, FileModel file, string tooltipPrefix);
    void UpdatePlaceholderFileSizeAndDateProperties(PlaceholderModel placeholder);
    void UpdatePlaceholderFileSizeAfterDownload(DownloadModel downloadModel);
}
