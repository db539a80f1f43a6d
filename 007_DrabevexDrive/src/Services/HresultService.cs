/*
 * Turns failing HRESULT codes from Windows calls into typed .NET exceptions. Check_HResult is the
 * instance entry point: it first raises HResultHandler with the caller's line, file and message,
 * then throws through Throw_HResultException. Other services in this assembly call the static
 * Throw_HResultException directly after cloud filter calls, which skips the event. Known codes map
 * to dedicated exception types. Any other code becomes an HResultErrorException.
 */
using Drabevex.Contracts.Services;
using Drabevex.Drive.Exceptions;
using System.Diagnostics;
using Vanara.PInvoke;

namespace Drabevex.Drive.Services;

public class HresultService : IHresultService
{
    #region Events

    /// <summary>
    /// Subscribers are notified before the throw, so they see every failing code even when the
    /// caller catches the exception.
    /// </summary>
    public event IHresultService.ThrowHResultHandler? HResultHandler;

    #endregion

    #region Public Methods

    /// <summary>
    /// Compares against S_OK exactly, so success codes such as S_FALSE also raise the event and
    /// throw. The result is returned only when it equals S_OK. line defaults to -1 when the caller
    /// gives none.
    /// </summary>
    public HRESULT Check_HResult(HRESULT result, int? line = -1, string? file = null, string? message = null)
    {
        if (result != HRESULT.S_OK)
        {
            HResultHandler?.Invoke(result, line, file, message);

            Throw_HResultException(result);
        }

        return result;
    }

    /// <summary>
    /// Never returns normally: every branch sets exceptionToThrow and the final statement throws
    /// it. Each case tests equality with a single code and the codes are distinct, so the order of
    /// the cases does not change the outcome.
    /// </summary>
    internal static void Throw_HResultException(HRESULT result)
    {
        Exception exceptionToThrow;
        switch (result)
        {
            // Maps to the framework's OutOfMemoryException, which, unlike the other branches, does
            // not carry the HRESULT.
            case var value when value == HRESULT.E_OUTOFMEMORY:
                exceptionToThrow = new OutOfMemoryException();
                break;
            case var value when value == HRESULT.E_ACCESSDENIED:
                exceptionToThrow = new HResultAccessDeniedException(result);
                break;
            case var value when value == HRESULT.RPC_E_WRONG_THREAD:
                exceptionToThrow = new HResultWrongThreadException(result);
                break;
            case var value when value == HRESULT.E_NOTIMPL:
                exceptionToThrow = new HResultNotImplementedException(result);
                break;
            case var value when value == HRESULT.E_INVALIDARG:
                exceptionToThrow = new HResultInvalidArgumentException(result);
                break;
            case var value when value == HRESULT.E_BOUNDS:
                exceptionToThrow = new HResultOutOfBoundsException(result);
                break;
            case var value when value == HRESULT.E_NOINTERFACE:
                exceptionToThrow = new HResultNoInterfaceException(result);
                break;
            case var value when value == HRESULT.CLASS_E_CLASSNOTAVAILABLE:
                exceptionToThrow = new HResultClassNotAvailableException(result);
                break;
            case var value when value == HRESULT.REGDB_E_CLASSNOTREG:
                exceptionToThrow = new HResultClassNotRegisteredException(result);
                break;
            case var value when value == HRESULT.E_CHANGED_STATE:
                exceptionToThrow = new HResultChangedStateException(result);
                break;
            case var value when value == HRESULT.E_ILLEGAL_METHOD_CALL:
                exceptionToThrow = new HResultIllegalMethodCallException(result);
                break;
            case var value when value == HRESULT.E_ILLEGAL_STATE_CHANGE:
                exceptionToThrow = new HResultIllegalStateException(result);
                break;
            case var value when value == HRESULT.E_ILLEGAL_DELEGATE_ASSIGNMENT:
                exceptionToThrow = new HResultIllegalDelegateAssignmentException(result);
                break;
            // Win32 errors are matched in the HRESULT form built by HRESULT_FROM_WIN32. A raw
            // Win32 error number passed in would therefore fall through to the default branch.
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_CANCELLED):
                exceptionToThrow = new HResultCanceledException(result);
                break;
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_ALREADY_EXISTS):
                exceptionToThrow = new HResultAlreadyExistsException(result);
                break;
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_CLOUD_FILE_REQUEST_TIMEOUT):
                exceptionToThrow = new HResultCloudFileRequestTimedOutException(result);
                break;
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_CLOUD_FILE_REQUEST_CANCELED):
                exceptionToThrow = new HResultCloudFileRequestCanceledException(result);
                break;
            // File-not-found and path-not-found get cloud-specific exception types here, whichever
            // call produced them.
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_FILE_NOT_FOUND):
                exceptionToThrow = new HResultCloudFileNotFoundException(result);
                break;
            case var value when value == HRESULT.HRESULT_FROM_WIN32(Win32Error.ERROR_PATH_NOT_FOUND):
                exceptionToThrow = new HResultCloudPathNotFoundException(result);
                break;
            default:
                exceptionToThrow = CreateUnknownHResultException(result);
                break;
        }

        throw exceptionToThrow;
    }

    private static HResultErrorException CreateUnknownHResultException(HRESULT result)
    {
        // Stops in an attached debugger so an unmapped code is noticed during development; with no
        // debugger attached, it only returns the exception.
        if (Debugger.IsAttached)
        {
            Debugger.Break();
        }
        return new HResultErrorException(result);
    }

    #endregion

    #region Events, Delegates and Nested Classes

    /// <summary>
    /// Signature of HResultHandler. line, file and message are the values passed to Check_HResult,
    /// and any of them may be null.
    /// </summary>
    public delegate void ThrowHResultHandler(HRESULT result, int? line, string? file, string? message);

    #endregion
}
