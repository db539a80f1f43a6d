using Drabevex.Contracts.Services;
using Drabevex.PInvokeWrapper;
using Vanara.PInvoke;
using Vanara.InteropServices;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

/// <summary>
/// Wraps one CF_OPERATION_INFO from a fetch-data callback. Every CfExecute and progress report made
/// through this instance is tied to that callback's connection and transfer keys.
/// </summary>
public class TransferDataWrapper : ITransferDataWrapper
{
    private CF_OPERATION_INFO _cfOperationInfo;

    public TransferDataWrapper(CF_OPERATION_INFO cfOperationInfo)
    {
        // The struct is copied into a field because CfExecute takes it by ref.
        _cfOperationInfo = cfOperationInfo;
    }

    /// <summary>
    /// Hydrate the placeholder with a part of the file content.
    /// </summary>
    /// <param name="chunkOfFileData">The part of the file content as array of bytes</param>
    /// <param name="offSet">The offset of the chunk within the file</param>
    public void HydrateWithChunk(byte[] chunkOfFileData, long offSet)
    {
        var bufferSize = chunkOfFileData.Length;
        // The chunk stays pinned until the synchronous CfExecute returns, so the native side never
        // sees the managed array move.
        using var pinned = new PinnedObject(chunkOfFileData);
        // The Length and Offset of a successful transfer describe the byte range written into the
        // placeholder. For example, a 4096-byte chunk at offset 8192 fills bytes 8192 to 12287.
        var operationParameters = CF_OPERATION_PARAMETERS.Create(new CF_OPERATION_PARAMETERS.TRANSFERDATA()
        {
            CompletionStatus = NTStatus.STATUS_SUCCESS,
            Buffer = pinned,
            Length = bufferSize,
            Offset = offSet
        });
        // Only S_OK counts as success here, which is stricter than the Succeeded check used in
        // SetUnsuccessfulState.
        HRESULT result = CfExecute(ref _cfOperationInfo, ref operationParameters);
        if(result != HRESULT.S_OK)
        {
            result.Throw_HResultException();
        }
    }
    /// <summary>
    /// Report the hydration progress to the Windows Explorer Client.
    /// </summary>
    /// <param name="expectedFileSize">Size of the file which is to be hydrated.</param>
    /// <param name="totalBytesAlreadyRead">Number of bytes already hydrated.</param>
    public void UpdateProgressInWindowsExplorerColumn(long expectedFileSize, long totalBytesAlreadyRead)
    {
        // Explorer shows totalBytesAlreadyRead out of expectedFileSize. For example, 5,000,000 of
        // 10,000,000 shows as 50%.
        var hResult = CfReportProviderProgress(
            _cfOperationInfo.ConnectionKey,
            _cfOperationInfo.TransferKey,
            expectedFileSize,
            totalBytesAlreadyRead);
        if (hResult != HRESULT.S_OK)
        {
            hResult.Throw_HResultException();
        }
    }
    /// <summary>
    /// Inform the Windows Explorer Client, that the Hydration process has ended unsuccessfully.
    /// </summary>
    /// <param name="expectedFileSize">Size of the file which is to be hydrated.</param>
    public void SetUnsuccessfulState(long expectedFileSize)
    {
        // A 4096-byte pinned buffer is used only because the transfer call needs a buffer; with a
        // failure status, no data from it is used.
        using var pinned = new PinnedObject(4096);
        var operationParameters = CF_OPERATION_PARAMETERS.Create(new CF_OPERATION_PARAMETERS.TRANSFERDATA()
        {
            CompletionStatus = NTStatus.STATUS_UNSUCCESSFUL,
            Buffer = pinned,
            Length = expectedFileSize,        // can be another value, the exact fileSize is not required
                                              //   "If the required size of the buffer is difficult or impossible to calculate quickly,
                                              //   the callee may pass in zero as the ‘Length’ to create a hydration request for a single block,
                                              //   which is guaranteed to be the minimum size the callee is required to hydrate."
                                              // https://docs.microsoft.com/en-us/windows/win32/api/cfapi/ns-cfapi-cf_operation_transfer_data_params
            Offset = 0
        });
        // Completing the transfer with STATUS_UNSUCCESSFUL ends the pending hydration as failed,
        // so the application that opened the file gets an error instead of waiting.
        HRESULT result = CfExecute(ref _cfOperationInfo, ref operationParameters);
        if (!result.Succeeded)
        {
            result.Throw_HResultException();
        }
    }
}
