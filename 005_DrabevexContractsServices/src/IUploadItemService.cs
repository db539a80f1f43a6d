/*
 * Declares one cancellable asynchronous call that uploads the file described by an UploadModel.
 */
using Drabevex.Contracts.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface IUploadItemService
{
    Task UploadFile(UploadModel uploadModel, CancellationToken ct);
}
