/*
 * Turns an existing local file into a cloud placeholder that carries the given identifier as its
 * file identity and is marked in sync. The file is opened exclusively through a protected oplock
 * handle. That handle is referenced while the Win32 handle is used for the conversion, then
 * released. Every failure is logged and reported as false, and the handle is closed on every path.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

[SupportedOSPlatform("windows")]
public class ConvertToPlaceholderService : IConvertToPlaceholderService
{
    private ILogger _logger;

    public ConvertToPlaceholderService(ILogger logger)
    {
        _logger = logger;
    }

    public bool ConvertLocalItemToPlaceholder(string path, string identifier)
    {
        // The identifier is stored as UTF-16 in COM task memory. Its pointer and byte size become
        // the placeholder's file identity.
        using var identifierMemoryHandle = new SafeCoTaskMemString(identifier, CharSet.Unicode);
        SafeHCFFILE? fileHandle = null;

        try
        {
            var opened = CldApi.CfOpenFileWithOplock(path, CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_EXCLUSIVE, out fileHandle);

            if (opened.Succeeded)
            {
                // The Win32 handle taken from a protected handle may only be used between this
                // reference and the release below.
                CldApi.CfReferenceProtectedHandle(fileHandle);

                var hrConvert = CldApi.CfConvertToPlaceholder(
                    CldApi.CfGetWin32HandleFromProtectedHandle(fileHandle),
                    identifierMemoryHandle,
                    (uint)identifierMemoryHandle.Size,
                    CF_CONVERT_FLAGS.CF_CONVERT_FLAG_MARK_IN_SYNC,
                    out var _);

                CldApi.CfReleaseProtectedHandle(fileHandle);

                if (!hrConvert.Succeeded)
                {
                    _logger.LogInfoWithScope($"Conversion to placeholder {identifier} was not performed. Reason: {hrConvert.ToString()}");
                    // This throw, like the one for a failed open, lands in the catch below, so the
                    // caller sees false.
                    HresultService.Throw_HResultException(hrConvert);
                }
            }
            else
            {
                throw new InvalidOperationException($"Unable to open placeholder {identifier} for converting item to placeholder.");
            }

            return true;
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder {identifier}.");
            return false;
        }
        finally
        {
            // Runs even when the open failed, so the helper must tolerate a null or unopened
            // handle.
            FileHandleUtilities.CloseFileHandle(fileHandle);
        }
    }
}
