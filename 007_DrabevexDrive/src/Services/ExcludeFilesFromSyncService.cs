/*
 * Decides which paths in the sync folder should be left out of syncing, and marks files as
 * excluded through the cloud filter pin state. IsTempFile is one part of ShouldBeExcluded, and it
 * asks IReadPlaceholderInfoService whether the path is a directory.
 * SetAllSystemFilesInFolderToExcluded checks the fixed system file names through
 * IFileExplorerInteractionService and passes each one that exists to SetFileToExcluded.
 * SetFileToExcluded logs its failures and does not throw them to the caller.
 */
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Runtime.CompilerServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class ExcludeFilesFromSyncService : IExcludeFilesFromSyncService
{
    #region Fields

    private readonly ILogger _logger;
    private readonly IReadPlaceholderInfoService _readPlaceholderInfoService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
    /// <summary>
    /// Extensions that mark a non-directory as temporary. The empty entry matches any path without
    /// an extension, because GetFileExtension returns an empty string then, so a file named "notes"
    /// also counts as temporary.
    /// </summary>
    private static readonly string[] _tempFilesExtensions =
    {
        string.Empty,
        ".tmp",
        ".~tmp"
    };

    private static readonly string[] _additionalExcludedFileExtensions =
    {
        ".lnk"
    };

    /// <summary>
    /// The names are kept in lower case so that they match file names, which GetFileName lowercases
    /// before the lookup.
    /// </summary>
    private readonly string[] _systemFileNames;
    /// <summary>
    /// Prefixes that mark any entry as temporary, whether it is a file or a directory.
    /// </summary>
    private readonly string[] _notAllowedToStartWith;

    #endregion

    #region Public Methods

    public ExcludeFilesFromSyncService(ILogger logger, IReadPlaceholderInfoService readPlaceholderInfoService, IFileExplorerInteractionService fileExplorerInteractionService)
    {
        _logger = logger;
        _readPlaceholderInfoService = readPlaceholderInfoService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _systemFileNames = [
            "desktop.ini",
            "thumbs.db",
            ];
        _notAllowedToStartWith = ["~", ".~"];
    }

    public bool IsTempFile(string fullFilePath)
    {
        string fileName = GetFileName(fullFilePath);
        string extension = GetFileExtension(fullFilePath);
        // && binds tighter than ||, so the extension test applies only to non-directories while
        // the prefix test applies to both. "~$report.docx" is temporary despite its extension, and
        // a folder named "~old" is temporary as well.
        bool isTempFile = !_readPlaceholderInfoService.IsDirectory(fullFilePath) && _tempFilesExtensions.Contains(extension) || StartsWithNotAllowedCharacters(fileName);

        return isTempFile;
    }

    public bool ShouldBeExcluded(string fullFilePath)
    {
        string fileName = GetFileName(fullFilePath);
        string extension = GetFileExtension(fullFilePath);
        // Excludes temporary files, desktop.ini and thumbs.db in any letter case, and .lnk
        // shortcuts. The extension arrives lowercased, so ".LNK" matches too.
        bool shouldBeExcluded = IsTempFile(fullFilePath) || _systemFileNames.Contains(fileName.ToLower()) || _additionalExcludedFileExtensions.Contains(extension);

        return shouldBeExcluded;
    }

    public void SetAllSystemFilesInFolderToExcluded(string folderPath)
    {
        foreach (string systemFileName in _systemFileNames)
        {
            string filePath = Path.Join(folderPath, systemFileName);

            // Only files that exist are opened, so a folder without these files makes no cloud
            // filter calls.
            if (_fileExplorerInteractionService.FileExists(Path.Join(folderPath, systemFileName)))
            {
                SetFileToExcluded(filePath);
            }
        }
    }

    public void SetFileToExcluded(string fullFilePath)
    {
        SafeHCFFILE? hFile = null;
        try
        {
            // Opening with an oplock yields a protected handle, and the Win32 handle taken from it
            // is what CfSetPinState needs.
            HRESULT openResult = CfOpenFileWithOplock(fullFilePath, CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_NONE, out hFile);

            if (openResult.Succeeded)
            {
                HRESULT pinState = CfSetPinState(CfGetWin32HandleFromProtectedHandle(hFile), CF_PIN_STATE.CF_PIN_STATE_EXCLUDED, CF_SET_PIN_FLAGS.CF_SET_PIN_FLAG_NONE);
                // The protected handle is released right after the call and before the result is
                // checked, so it is freed whether or not the pin state was set.
                CfReleaseProtectedHandle(hFile!);

                // A failed pin state and a failed open both end up as exceptions that the catch
                // below turns into log entries, so callers never see them.
                if (!pinState.Succeeded)
                {
                    _logger.LogInfoWithScope($"Setting file '{fullFilePath.ToMaskedString(true)}' to excluded was not performed. Reason: {pinState}");
                    HresultService.Throw_HResultException(pinState);
                }
                else
                {
                    _logger.LogInfoWithScope($"Setting file '{fullFilePath.ToMaskedString(true)}' to excluded successfully.");
                }
            }
            else
            {
                throw new InvalidOperationException($"Unable to open placeholder {fullFilePath.ToMaskedString(true)} for setting state to excluded.");
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during setting file to excluded for file path '{fullFilePath.ToMaskedString(true)}'");
        }
        finally
        {
            // Runs on every path, including after a failed open.
            FileHandleUtilities.CloseFileHandle(hFile);
        }
    }

    #endregion

    #region Private Methods

    private bool StartsWithNotAllowedCharacters(string fileName)
    {
        return _notAllowedToStartWith.Any(chars => fileName.StartsWith(chars, StringComparison.OrdinalIgnoreCase));
    }

    private static string GetFileName(string fullFilePath)
    {
        return Path.GetFileName(fullFilePath)?.ToLowerInvariant() ?? string.Empty;
    }

    private static string GetFileExtension(string fullFilePath)
    {
        return Path.GetExtension(fullFilePath)?.ToLowerInvariant() ?? string.Empty;
    }

    #endregion
}
