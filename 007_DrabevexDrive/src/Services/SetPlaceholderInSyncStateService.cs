/*
 * Marks one placeholder, given by its full path, as in sync through the cloud filter API. It opens
 * the file with an oplock, references the protected handle around CfSetInSyncState, and closes the
 * handle in finally. A failed open or a failed result becomes an exception that is caught and
 * logged, so callers are not told whether the state was set.
 */
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class SetPlaceholderInSyncStateService : ISetPlaceholderInSyncStateService
{
    #region Fields

    private readonly ILogger _logger;

    #endregion

    #region Public Methods

    public SetPlaceholderInSyncStateService(ILogger logger)
    {
        _logger = logger;
    }

    public void SetInSyncState(string identifier, string fullPath)
    {
        SafeHCFFILE? hFile = null;
        try
        {
            using (var identifierMemString = new SafeCoTaskMemString(identifier, CharSet.Unicode))
            {
                HRESULT openResult = CfOpenFileWithOplock(fullPath, CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_NONE, out hFile);
                if (openResult.Succeeded)
                {
                    CfReferenceProtectedHandle(hFile);
                    HRESULT hr = CfSetInSyncState(CfGetWin32HandleFromProtectedHandle(hFile), CF_IN_SYNC_STATE.CF_IN_SYNC_STATE_IN_SYNC, CF_SET_IN_SYNC_FLAGS.CF_SET_IN_SYNC_FLAG_NONE);
                    // Released before the result is checked, so the reference is dropped whether
                    // or not the state was set.
                    CfReleaseProtectedHandle(hFile!);

                    if (!hr.Succeeded)
                    {
                        // Thrown inside the try block, so the failure reaches only the log below.
                        HresultService.Throw_HResultException(hr);
                    }
                }
                else
                {
                    // The message carries the HRESULT of the open so that the cause shows in the
                    // log.
                    throw new InvalidOperationException($"Unable to open placeholder {identifier} for metadata update. HRESULT: {openResult}.");
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Exception during setting sync state for placeholder {identifier} inside sync-root!");
        }
        finally
        {
            // Runs on every path, including after a failed open.
            FileHandleUtilities.CloseFileHandle(hFile);
        }
    }

    #endregion
}
