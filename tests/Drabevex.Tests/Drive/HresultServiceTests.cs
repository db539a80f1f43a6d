/*
 * Checks how HresultService.Check_HResult turns HRESULT values into exceptions. The first theory
 * maps COM-style results to exception types and checks that the HResultHandler event receives the
 * same value. The second wraps Win32 error codes with HRESULT_FROM_WIN32 and checks only the type.
 * The last shows that S_OK comes back unchanged and does not raise the event.
 */
using Drabevex.Drive.Exceptions;
using Drabevex.Drive.Services;
using Vanara.PInvoke;

namespace Drabevex.Tests.Drive;

public class HresultServiceTests
{
    private readonly HresultService _service = new();

    /// <summary>
    /// Codes without a dedicated type fall back to HResultErrorException, as E_FAIL does. S_FALSE
    /// is listed too, so a success code other than S_OK still throws.
    /// </summary>
    [Theory]
    [InlineData(HRESULT.E_OUTOFMEMORY, typeof(OutOfMemoryException))]
    [InlineData(HRESULT.E_ACCESSDENIED, typeof(HResultAccessDeniedException))]
    [InlineData(HRESULT.RPC_E_WRONG_THREAD, typeof(HResultWrongThreadException))]
    [InlineData(HRESULT.E_NOTIMPL, typeof(HResultNotImplementedException))]
    [InlineData(HRESULT.E_INVALIDARG, typeof(HResultInvalidArgumentException))]
    [InlineData(HRESULT.E_BOUNDS, typeof(HResultOutOfBoundsException))]
    [InlineData(HRESULT.E_NOINTERFACE, typeof(HResultNoInterfaceException))]
    [InlineData(HRESULT.CLASS_E_CLASSNOTAVAILABLE, typeof(HResultClassNotAvailableException))]
    [InlineData(HRESULT.REGDB_E_CLASSNOTREG, typeof(HResultClassNotRegisteredException))]
    [InlineData(HRESULT.E_CHANGED_STATE, typeof(HResultChangedStateException))]
    [InlineData(HRESULT.E_ILLEGAL_METHOD_CALL, typeof(HResultIllegalMethodCallException))]
    [InlineData(HRESULT.E_ILLEGAL_STATE_CHANGE, typeof(HResultIllegalStateException))]
    [InlineData(HRESULT.E_ILLEGAL_DELEGATE_ASSIGNMENT, typeof(HResultIllegalDelegateAssignmentException))]
    [InlineData(HRESULT.E_FAIL, typeof(HResultErrorException))]
    [InlineData(HRESULT.S_FALSE, typeof(HResultErrorException))]
    public void Maps_a_failed_result_to_its_exception(int result, Type expected)
    {
        HRESULT? reported = null;
        // The handler takes four arguments; only the first, the HRESULT, is kept.
        _service.HResultHandler += (hr, _, _, _) => reported = hr;

        var ex = Assert.Throws(expected, () => _service.Check_HResult(result));

        // reported is nullable, so it stays null if the event never fires, and this comparison
        // then fails.
        Assert.Equal((HRESULT)result, reported);
        // The pattern skips exceptions that are not HResultErrorException. For example,
        // E_OUTOFMEMORY yields the framework's OutOfMemoryException, which carries no Hresult
        // property here.
        if (ex is HResultErrorException typed)
            Assert.Equal((HRESULT)result, typed.Hresult);
    }

    /// <summary>
    /// The codes are plain uint Win32 errors. File-not-found and path-not-found each get their own
    /// cloud exception.
    /// </summary>
    [Theory]
    [InlineData(Win32Error.ERROR_CANCELLED, typeof(HResultCanceledException))]
    [InlineData(Win32Error.ERROR_ALREADY_EXISTS, typeof(HResultAlreadyExistsException))]
    [InlineData(Win32Error.ERROR_CLOUD_FILE_REQUEST_TIMEOUT, typeof(HResultCloudFileRequestTimedOutException))]
    [InlineData(Win32Error.ERROR_CLOUD_FILE_REQUEST_CANCELED, typeof(HResultCloudFileRequestCanceledException))]
    [InlineData(Win32Error.ERROR_FILE_NOT_FOUND, typeof(HResultCloudFileNotFoundException))]
    [InlineData(Win32Error.ERROR_PATH_NOT_FOUND, typeof(HResultCloudPathNotFoundException))]
    public void Maps_a_Win32_error_to_its_exception(uint error, Type expected) =>
        Assert.Throws(expected, () => _service.Check_HResult(HRESULT.HRESULT_FROM_WIN32(error)));

    [Fact]
    public void Passes_S_OK_through_without_calling_the_handler()
    {
        // The handler fails the test if it is raised at all.
        _service.HResultHandler += (_, _, _, _) => Assert.Fail("handler called");

        // On success Check_HResult returns the value it was given.
        Assert.Equal((HRESULT)HRESULT.S_OK, _service.Check_HResult(HRESULT.S_OK));
    }
}
