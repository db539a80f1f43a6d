/*
 * Outcome of fetching update info: a success flag, a message and optional file details.
 */
namespace Drabevex.Contracts.Models;

public class UpdateFileInfoResult
{
    public bool ResultSuccessful { get; set; }
    public string Message { get; set; }
    public UpdateFileInfoModel? UpdateFileInfo { get; set; }
}
