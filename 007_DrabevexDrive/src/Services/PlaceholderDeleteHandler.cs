/*
 * Answers a cloud filter delete notification for the operation in _opInfo. It acknowledges through
 * CfExecute, either with success to let the deletion proceed or with access denied to refuse it.
 */
using Drabevex.Contracts.Services;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class PlaceholderDeleteHandler : IPlaceholderDeleteHandler
{
    #region Fields

    /// <summary>
    /// Not readonly, because CfExecute takes it by ref.
    /// </summary>
    private CF_OPERATION_INFO _opInfo;

    #endregion

    #region Public Methods

    public PlaceholderDeleteHandler(CF_OPERATION_INFO opInfo)
    {
        _opInfo = opInfo;
    }

    public void ExecuteDelete()
    {
        SetDeleteResultForCallback(NTStatus.STATUS_SUCCESS);
    }

    public void BlockDelete()
    {
        SetDeleteResultForCallback(NTStatus.STATUS_ACCESS_DENIED);
    }

    private void SetDeleteResultForCallback(NTStatus resultStatus)
    {
        var parametersDelete = CF_OPERATION_PARAMETERS.Create(new CF_OPERATION_PARAMETERS.ACKDELETE
        {
            CompletionStatus = resultStatus,
            Flags = CF_OPERATION_ACK_DELETE_FLAGS.CF_OPERATION_ACK_DELETE_FLAG_NONE
        });

        // Only S_OK counts as success, and any other result throws a typed exception from
        // HresultService.
        HRESULT hr = CfExecute(ref _opInfo, ref parametersDelete);
        if (hr != HRESULT.S_OK)
        {
            HresultService.Throw_HResultException(hr);
        }
    }

    #endregion
}
