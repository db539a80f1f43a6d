/*
 * Declares asynchronous calls to start and to cancel a file content update. The start call takes
 * an optional sequence of file paths that defaults to null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Drabevex.Services.Sync;

public interface IFileContentUpdateService
{
    Task TriggerFileContentUpdate(IEnumerable<string>? allFilesInPath = null);
    Task CancelFileContentUpdate();
}
