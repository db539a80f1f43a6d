/*
 * Dehydrates and hydrates cloud filter placeholders described by a PlaceholderModel, whose
 * relative path is joined to the sync root path from ISyncRootSettingsService. Both methods follow
 * the same order: open the file with an oplock, reference the protected handle, call the cloud
 * filter API on its Win32 handle, release the reference, and close the handle in finally. Neither
 * method throws to its caller, because failures are logged and reported as false.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Drabevex.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Runtime.InteropServices;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class PlaceholderHydrationService : IPlaceholderHydrationService
{
    #region Fields

    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;

    #endregion

    #region Public Methods

    public PlaceholderHydrationService(ILogger logger, ISyncRootSettingsService syncRootSettingsService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
    }

    public bool DehydratePlaceholder(PlaceholderModel placeholder)
    {
        // Combining these flags frees the local content and marks the placeholder as in sync
        // within one update.
        CF_UPDATE_FLAGS updateFlags = CF_UPDATE_FLAGS.CF_UPDATE_FLAG_MARK_IN_SYNC
                                      | CF_UPDATE_FLAGS.CF_UPDATE_FLAG_DEHYDRATE;

        SafeHCFFILE? hFile = null;
        try
        {
            // The identifier is passed to the update as a Unicode buffer in native memory, which
            // this block disposes after the call.
            using (var identifierMemString = new SafeCoTaskMemString(placeholder.Identifier, CharSet.Unicode))
            {
                CF_FS_METADATA fsMetadata = new();

                HRESULT openResult = CfOpenFileWithOplock(Path.Join(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget), CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_NONE, out hFile);
                if (openResult.Succeeded)
                {
                    long usn = 0L;
                    // The reference keeps the protected handle valid while its Win32 handle is in
                    // use, and it is released directly after the call.
                    CfReferenceProtectedHandle(hFile);
                    // The empty range array with a count of 0 names no ranges. The identifier
                    // length is the byte size of the native buffer, and usn starts at 0.
                    HRESULT result = CfUpdatePlaceholder(CfGetWin32HandleFromProtectedHandle(hFile), ref fsMetadata, identifierMemString, (uint)identifierMemString.Size,
                        Array.Empty<CF_FILE_RANGE>(), 0, updateFlags, ref usn, default);
                    CfReleaseProtectedHandle(hFile);

                    if (!result.Succeeded)
                    {
                        _logger.LogInfoWithScope($"Update of placeholder {placeholder.Identifier} was not performed. Reason: {result}");
                        // Throws inside the try block, so the catch logs the failure a second time
                        // and the method returns false.
                        HresultService.Throw_HResultException(result);
                    }

                    return true;
                }
                else
                {
                    throw new InvalidOperationException($"Unable to open placeholder {placeholder.Identifier} for dehydration request.");
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder {placeholder.Identifier}.");
            return false;
        }
        finally
        {
            // Runs on every path, including after a failed open.
            FileHandleUtilities.CloseFileHandle(hFile);
        }
    }

    public bool HydratePlaceholder(PlaceholderModel placeholder)
    {
        SafeHCFFILE? hFile = null;
        try
        {
            using (var identifierMemString = new SafeCoTaskMemString(placeholder.Identifier, CharSet.Unicode))
            {
                HRESULT openResult = CfOpenFileWithOplock(Path.Join(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget), CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_NONE, out hFile);

                if (openResult.Succeeded)
                {
                    CfReferenceProtectedHandle(hFile);
                    // Offset 0 with length -1 asks for the whole file to be hydrated.
                    HRESULT status = CfHydratePlaceholder(CfGetWin32HandleFromProtectedHandle(hFile), 0, -1, CF_HYDRATE_FLAGS.CF_HYDRATE_FLAG_NONE);
                    CfReleaseProtectedHandle(hFile);

                    // A failed hydration is only logged here, and the method still returns true.
                    // True therefore means the file was opened and the request was made.
                    if (!status.Succeeded)
                    {
                        _logger.LogInfoWithScope($"Hydration of placeholder {placeholder.Identifier} failed. Reason: {status}");
                    }

                    return true;
                }
                else
                {
                    throw new InvalidOperationException($"Unable to open placeholder {placeholder.Identifier} for hydration request.");
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder {placeholder.Identifier}.");

            // False is returned only when the open failed or an exception was thrown.
            return false;
        }
        finally
        {
            FileHandleUtilities.CloseFileHandle(hFile);
        }
    }

    #endregion
}
