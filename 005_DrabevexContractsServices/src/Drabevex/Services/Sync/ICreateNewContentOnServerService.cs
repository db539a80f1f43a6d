/*
 * Declares asynchronous, cancellable operations that create a folder, upload a batch of local
 * files, or update one file by its identifier, all scoped to a BoxModel. Folder creation and
 * single-file updates return a SyncErrorState, while the batch upload returns only a bool.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Services.Sync;

public interface ICreateNewContentOnServerService
{
    Task<SyncErrorState> CreateFolderInBox(BoxModel box, string folderPath, CancellationToken ct);
    Task<bool> UploadAllNewFiles(BoxModel box, IEnumerable<string> fullLocalPaths, CancellationToken ct);
    Task<SyncErrorState> UpdateFileInBox(BoxModel box, string filePath, string identifier, CancellationToken ct);
}
