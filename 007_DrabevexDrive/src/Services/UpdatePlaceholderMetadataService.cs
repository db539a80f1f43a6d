/*
 * Writes the Explorer-facing metadata of placeholders under the sync root. Folder icons and
 * infotips go through the shell folder-settings API, custom property columns go through another
 * service, and file size and timestamps go through CfUpdatePlaceholder. The three public
 * Set…MetaData methods catch and log every exception, so a failing step skips the remaining steps
 * for that item but never reaches the caller. Size and date updates open the placeholder
 * exclusively with an oplock, update it, and close the handle in a finally block, logging any
 * failure the same way. Two internal helpers build the tooltip text and flatten line breaks into
 * spaces.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using Windows.Storage;
using Drabevex.Utilities.Extensions;
using System.Diagnostics.CodeAnalysis;
using Vanara.Extensions;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;
using static Vanara.PInvoke.Shell32;
using static Vanara.PInvoke.Kernel32;
using Drabevex.PInvokeWrapper;
using Drabevex.Drive.Utilities;
using Drabevex.L10N;
using Drabevex.Contracts.Constants;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.System;
using System.Runtime.CompilerServices;

namespace Drabevex.Drive.Services;

/// <summary>
/// A service to update the metadata of the placeholder by Windows CloudApi.
/// </summary>
[SupportedOSPlatform("windows10.0.19041.0")]
public class UpdatePlaceholderMetadataService(
    ILogger logger,
    ISyncRootSettingsService syncRootSettingsService,
    IWindowsExplorerCustomPropertiesService windowsExplorerCustomPropertiesService,
    IExcludeFilesFromSyncService excludeFilesService,
    IImageService imageService
) : IUpdatePlaceholderMetadataService
{
    private readonly ILogger _logger = logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService = syncRootSettingsService;
    private readonly IWindowsExplorerCustomPropertiesService _windowsExplorerCustomPropertiesService = windowsExplorerCustomPropertiesService;
    private readonly IExcludeFilesFromSyncService _excludeFilesService = excludeFilesService;
    private readonly IImageService _imageService = imageService;

    /// <inheritdoc />
    public async Task SetBoxMetaDataForPlaceholder(string pathPlaceholder, BoxModel box, string tooltipPrefix)
    {
        try
        {
            // An icon is written only when the image service returns a path for the box type. The
            // steps run in the order icon, tooltip, columns, system-file exclusion, and an
            // exception in one step skips all the later ones.
            var fullPathToIcon = _imageService.GetPathToBoxTypeIcon(box.BoxType);
            if (fullPathToIcon != null)
            {
                SetFolderIcon(pathPlaceholder, fullPathToIcon);
            }
            SetBoxTooltip(pathPlaceholder, tooltipPrefix, box);
            await SetWindowsExplorerColumnsForBox(pathPlaceholder, box);
            _excludeFilesService.SetAllSystemFilesInFolderToExcluded(pathPlaceholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder metadata for box {box.DrabevexId}.");
        }
    }

    private async Task SetWindowsExplorerColumnsForBox(
        string pathPlaceholder,
        BoxModel box)
    {
        // The column label comes from the localized box-type name, not from the enum value itself.
        string boxTypeName = GetBoxTypeNameFromType(box.BoxType);
        await _windowsExplorerCustomPropertiesService.SetCustomPropertiesForDrabevexPlaceholderItem(pathPlaceholder, box.DrabevexId, boxTypeName);
    }

    private static string GetBoxTypeNameFromType(BoxType boxType)
    {
        // Any box type other than Privacy, ExpiringPrivacy and TempApi falls back to the title_nbdBox label.
        return boxType switch
        {
            BoxType.Privacy => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_box),
            BoxType.ExpiringPrivacy => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_tempBox),
            BoxType.TempApi => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_apiBox),
            _ => LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_nbdBox)
        };
    }

    /// <inheritdoc />
    public async Task SetFolderMetaDataForPlaceholder(string pathPlaceholder, FolderModel folder, string tooltipPrefix)
    {
        try
        {
            SetFolderTooltip(pathPlaceholder, folder, tooltipPrefix);
            // Folders get a tooltip and columns but no icon; their type column shows the localized
            // folder title.
            await _windowsExplorerCustomPropertiesService.SetCustomPropertiesForDrabevexPlaceholderItem(pathPlaceholder, folder.DrabevexId, LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_folder));
            _excludeFilesService.SetAllSystemFilesInFolderToExcluded(pathPlaceholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder metadata for folder {folder.DrabevexId}.");
        }
    }

    /// <inheritdoc />
    public async Task SetFileMetaDataForPlaceholder(string pathPlaceholder, FileModel file, string tooltipPrefix)
    {
        try
        {
            // Files only get the custom columns, with no tooltip and no system-file exclusion.
            await _windowsExplorerCustomPropertiesService.SetCustomPropertiesForDrabevexPlaceholderItem(pathPlaceholder, file.DrabevexId, LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.title_file));
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder metadata for file {file.DrabevexId}.");
        }
    }

    /// <inheritdoc />
    public void UpdatePlaceholderFileSizeAndDateProperties(PlaceholderModel placeholder)
    {
        // Marks the placeholder as in sync. The creation, change and last-write times all get the
        // same value, taken from CreatedAt or, when that is null, from the current UTC time; the
        // last-access time is left at its default.
        var metadataFlags = CF_UPDATE_FLAGS.CF_UPDATE_FLAG_MARK_IN_SYNC;
        var fileTime = (placeholder.CreatedAt ?? DateTime.UtcNow).ToFileTimeStruct();
        CF_FS_METADATA metadata = new CF_FS_METADATA()
        {
            BasicInfo = new FILE_BASIC_INFO()
            {
                CreationTime= fileTime,
                ChangeTime = fileTime,
                LastWriteTime = fileTime,
            },
            FileSize = placeholder.FileSize
        };
        UpdatePlaceholderProperties(
            placeholder.Identifier,
            placeholder.RelativePathToTarget,
            metadataFlags,
            metadata);
    }

    /// <inheritdoc />
    public void UpdatePlaceholderFileSizeAfterDownload(DownloadModel downloadModel)
    {
        // The NONE flag leaves the in-sync state as it is. Only FileSize is filled in, and
        // BasicInfo keeps its default zeroed value.
        var metadataFlags = CF_UPDATE_FLAGS.CF_UPDATE_FLAG_NONE;
        var newFileSize = downloadModel.FileSize;
        CF_FS_METADATA metadata = new CF_FS_METADATA()
        {
            FileSize = newFileSize
        };

        UpdatePlaceholderProperties(
            downloadModel.Identifier,
            downloadModel.RelativeFilePathInSyncRoot,
            metadataFlags,
            metadata);
    }

    private void UpdatePlaceholderProperties(
        string identifier,
        string relativePath,
        CF_UPDATE_FLAGS flags,
        CF_FS_METADATA metadata)
    {
        // Declared outside the try so that the finally block can close the handle whichever path
        // the method takes.
        SafeHCFFILE? safeHandle = null;
        try
        {
            // The identifier is copied into unmanaged UTF-16 memory and passed as the
            // placeholder's file identity, together with the buffer size.
            using var handle = new SafeCoTaskMemString(identifier, CharSet.Unicode);
            // Joins the sync root and the relative path, e.g. "C:\SyncRoot" and "Box\a.txt" give
            // "C:\SyncRoot\Box\a.txt".
            var pathToFile = Path.Join(_syncRootSettingsService.SyncRootPath, relativePath);
            // An exclusive open fails if another handle blocks it; that case goes to the else
            // branch, whose exception is caught and logged below.
            if (CfOpenFileWithOplock(pathToFile, CF_OPEN_FILE_FLAGS.CF_OPEN_FILE_FLAG_EXCLUSIVE, out safeHandle).Succeeded)
            {
                long usn = 0;
                // The protected-handle reference is taken before the Win32 handle is used and is
                // released before the result is checked, so it is released on failure too.
                CfReferenceProtectedHandle(safeHandle);
                // No dehydrate ranges are passed (an empty array with count 0), and the USN starts
                // at 0 and is passed by reference.
                HRESULT hr = CfUpdatePlaceholder(
                        CfGetWin32HandleFromProtectedHandle(safeHandle),
                        ref metadata,
                        handle,
                        (uint)handle.Size,
                        new CF_FILE_RANGE[0], 0,
                        flags,
                        ref usn,
                        default);
                CfReleaseProtectedHandle(safeHandle);

                // The failure is logged at info level and then thrown, so the catch below logs it
                // a second time as an exception.
                if (!hr.Succeeded){
                    _logger.LogInfoWithScope($"Update of placeholder {identifier} was not performed. Reason: {hr}");
                    hr.Throw_HResultException();
                }
            }
            else
            {
                throw new InvalidOperationException($"Unable to open placeholder {identifier} for metadata update.");
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during updating placeholder {identifier}.");
        }
        finally
        {
            FileHandleUtilities.CloseFileHandle(safeHandle);
        }
    }

    /// <summary>
    /// Read-modify-write of a folder's desktop.ini settings: reads the current values, lets the
    /// delegate change fields by reference, and forces the write back. A non-S_OK result goes to
    /// ThrowIfFailed with a message naming the caller and the READ or WRITE phase; Vanara throws
    /// there only for failing codes.
    /// </summary>
    private static void GetSetFolderSettings(string pathFolder, DelegateDeclarations.ActionRef<SHFOLDERCUSTOMSETTINGS> innerActionForFolder, [CallerMemberName] string caller = "")
    {
        SHFOLDERCUSTOMSETTINGS folderSettings = new SHFOLDERCUSTOMSETTINGS();
        var hResult = Shell32.SHGetSetFolderCustomSettings(ref folderSettings, pathFolder, FCS.FCS_READ);
        if (hResult == HRESULT.S_OK)
        {
            innerActionForFolder(ref folderSettings);
            hResult = Shell32.SHGetSetFolderCustomSettings(ref folderSettings, pathFolder, FCS.FCS_FORCEWRITE);
            if (hResult != HRESULT.S_OK)
            {
                hResult.ThrowIfFailed($"{caller} failed with {hResult}, near to WRITE the folder settings.");
            }
        }
        else
        {
            hResult.ThrowIfFailed($"{caller} failed with {hResult}, near to READ the folder settings.");
        }
    }

    /// <summary>
    /// Set the folder icon to an icon file for the placeholder folder.
    /// </summary>
    /// <param name="pathFolder">The path to the folder with its name. In format "C:\SyncRoot\FolderName"</param>
    /// <param name="fullPathToIcon">The full path to the icon file.</param>
    private static void SetFolderIcon(string pathFolder, string fullPathToIcon)
    {
        GetSetFolderSettings(pathFolder, (ref SHFOLDERCUSTOMSETTINGS folderSettings) =>
        {
            // The mask limits the write to the icon file, and index 0 takes the first icon in that
            // file.
            folderSettings.dwMask = FOLDERCUSTOMSETTINGSMASK.FCSM_ICONFILE;
            folderSettings.pszIconFile = fullPathToIcon;
            folderSettings.iIconIndex = 0;
        });
    }

    /// <summary>
    /// Set tooltip of a placeholder item. This tooltip does not get updated if the item is updated.
    /// You have to delete and re-create the placeholder item to remove old tooltip.
    /// </summary>
    /// <param name="pathFolder">The path to the folder to be get the tooltip.</param>
    /// <param name="prefix">The prefix to be added in the ToolTip. Essential information and not changeable.</param>
    /// <param name="box">The box containing desired meta data of the folder for ToolTip.</param>
    private static void SetBoxTooltip(string pathFolder, string prefix, BoxModel box)
    {
        GetSetFolderSettings(pathFolder, (ref SHFOLDERCUSTOMSETTINGS folderSettings) =>
        {
            // Only the infotip is written; the other folder settings stay untouched because of the
            // mask.
            folderSettings.dwMask = FOLDERCUSTOMSETTINGSMASK.FCSM_INFOTIP;
            folderSettings.pszInfoTip = BuildToolTipStringForBox(prefix, box);
        });
    }

    private static void SetFolderTooltip(string pathFolder, FolderModel folder, string tooltipPrefix)
    {
        GetSetFolderSettings(pathFolder, (ref SHFOLDERCUSTOMSETTINGS folderSettings) =>
        {
            folderSettings.dwMask = FOLDERCUSTOMSETTINGSMASK.FCSM_INFOTIP;
            folderSettings.pszInfoTip = BuildToolTipStringForFolder(tooltipPrefix, folder);
        });
    }

    /// <summary>
    /// Example without an expiry: prefix "P", id 42, type Privacy and description "Team" give "P:
    /// 42 -&gt; Privacy, Team". An empty or null description adds nothing.
    /// </summary>
    internal static string BuildToolTipStringForBox(string prefix, BoxModel box)
    {
        // The expiry is shown in local time. The text is appended only when ExpiresAt has a value,
        // for example "P: 42 -> ExpiringPrivacy, Temp Box will expire at …".
        var expiresString = box.ExpiresAt.HasValue ? ", Temp Box will expire at " + box.ExpiresAt.Value.ToLocalTime().ToString() : string.Empty;
        var additionalInfo = string.IsNullOrEmpty(box.Description) ? "" : $", {box.Description}";
        return RemoveForbiddenCharactersForToolTip($"{prefix}: {box.DrabevexId} -> {box.BoxType}{expiresString}{additionalInfo}");
    }

    /// <summary>
    /// Example: prefix "P", id 7 and description "Docs" give "P: 7, Docs"; without a description
    /// the result is "P: 7".
    /// </summary>
    internal static string BuildToolTipStringForFolder(string prefix, FolderModel folder)
    {
        var additionalInfo = string.IsNullOrEmpty(folder.Description) ? "" : $", {folder.Description}";
        return RemoveForbiddenCharactersForToolTip($"{prefix}: {folder.DrabevexId}{additionalInfo}");
    }

    private static string RemoveForbiddenCharactersForToolTip(string tooltipString)
    {
        // "\r\n" is tried before the single characters, so a Windows line break becomes one space,
        // e.g. "a\r\nb" becomes "a b". The result is then trimmed, and a match exceeding the
        // timeout throws RegexMatchTimeoutException.
        return Regex.Replace(tooltipString, @"\r\n|\n|\r", " ", RegexOptions.None, ApplicationConstants.DEFAULT_REGEX_TIMEOUT).Trim();
    }
}
