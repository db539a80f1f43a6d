/*
 * Answers a cloud filter rename notification for the operation in _opInfo. It acknowledges through
 * CfExecute, either with success to allow the rename or with access denied to refuse it.
 */
using Drabevex.Contracts.Services;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class PlaceholderRenameHandler : IPlaceholderRenameHandler
{
    #region Fields

    /// <summary>
    /// Not readonly, because CfExecute takes it by ref.
    /// </summary>
    private CF_OPERATION_INFO _opInfo;

    #endregion

    #region Public Methods

    public PlaceholderRenameHandler(CF_OPERATION_INFO opInfo)
    {
        _opInfo = opInfo;
    }

    public void ExecuteRename()
    {
        SetRenameResultForCallback(NTStatus.STATUS_SUCCESS);
    }

    public void BlockRename()
    {
        SetRenameResultForCallback(NTStatus.STATUS_ACCESS_DENIED);
    }

    private void SetRenameResultForCallback(NTStatus resultStatus)
    {
        var parametersRename = CF_OPERATION_PARAMETERS.Create(new CF_OPERATION_PARAMETERS.ACKRENAME
        {
            CompletionStatus = resultStatus,
            Flags = CF_OPERATION_ACK_RENAME_FLAGS.CF_OPERATION_ACK_RENAME_FLAG_NONE
        });

        // Only S_OK counts as success, and any other result throws a typed exception from
        // HresultService.
        HRESULT hr = CfExecute(ref _opInfo, ref parametersRename);
        if (hr != HRESULT.S_OK)
        {
            HresultService.Throw_HResultException(hr);
        }
    }

    #endregion
}
