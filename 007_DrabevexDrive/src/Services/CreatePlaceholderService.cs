/*
 * Creates cloud placeholders under the sync root for folders, boxes, asset files and files. Each
 * public method allocates the identifier as a UTF-16 string and builds create info through
 * CreatePlaceholderInfoUtilities. It then hands that info and the target parent directory to
 * CreatePlaceholder, which submits it as a single-entry batch. The identity memory lives until the
 * using scope ends, which covers the native call and the log line. Exceptions are logged and
 * swallowed, so callers get no success signal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Drive.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

[SupportedOSPlatform("windows")]
public class CreatePlaceholderService : ICreatePlaceholderService
{
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;

    public CreatePlaceholderService(ILogger logger, ISyncRootSettingsService syncRootSettingsService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
    }

    public void CreatePlaceholderForFolder(FolderModel folder, string identifier, string relativeParentfolderPath)
    {
        try
        {
            using var idStringPointer = new SafeCoTaskMemString(identifier, CharSet.Unicode);
            // A folder with no CreatedAt gets the current UTC time.
            var placeholder = CreatePlaceholderInfoUtilities.FromFolder(folder.Name, idStringPointer, folder.CreatedAt ?? DateTime.UtcNow);
            CreatePlaceholder(System.IO.Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentfolderPath), placeholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during placeholder creation for folder {identifier}");
        }
    }

    public void CreatePlaceholderForBox(BoxModel box, string identifier)
    {
        try
        {
            using var idStringPointer = new SafeCoTaskMemString(identifier, CharSet.Unicode);
            // Boxes sit directly under the sync root. Passing null makes the metadata helper use
            // the current time for all timestamps.
            var placeholder = CreatePlaceholderInfoUtilities.FromFolder(box.Name, idStringPointer, null);
            CreatePlaceholder(_syncRootSettingsService.SyncRootPath, placeholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during placeholder creation for box {identifier}");
        }
    }

    public void CreatePlaceholderFromAssetFileInfo(IFileInfoWrapper fileInfo)
    {
        try
        {
            // Asset files use their own name as the identity instead of a separate identifier.
            using var idStringPointer = new SafeCoTaskMemString(fileInfo.Name, CharSet.Unicode);
            // Size comes from the local file length, and the placeholder is marked in sync.
            var placeholder = CreatePlaceholderInfoUtilities.FromFile(fileInfo.Name, idStringPointer, fileInfo.CreationTimeUtc, fileInfo.Length, true);
            CreatePlaceholder(_syncRootSettingsService.SyncRootPath, placeholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during placeholder creation for asset file {fileInfo.Name}");
        }
    }

    public void CreatePlaceholderForFile(FileModel file, string identifier, string relativeParentfolderPath)
    {
        try
        {
            using var idStringPointer = new SafeCoTaskMemString(identifier, CharSet.Unicode);
            var placeholder = CreatePlaceholderInfoUtilities.FromFile(file.Name, idStringPointer, file.CreatedAt ?? DateTime.UtcNow, file.Size, true);
            // The relative parent path is joined to the sync root. With an empty relative path,
            // the file lands at the root itself.
            CreatePlaceholder(System.IO.Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentfolderPath), placeholder);
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Error during placeholder creation for file {identifier}");
        }
    }

    private void CreatePlaceholder(string parentFolderPath, CF_PLACEHOLDER_CREATE_INFO placeholder)
    {
        // definition of Success
        const uint Success = 1;
        HRESULT hr;
        uint entriesProcessed;

        CF_PLACEHOLDER_CREATE_INFO[] placeholders = [placeholder];
        // A flags value of 0 requests no extra create behaviour.
        hr = CldApi.CfCreatePlaceholders(parentFolderPath, placeholders, (uint)placeholders.Length, 0, out entriesProcessed);

        // Only exact S_OK passes. Any other HRESULT, or a processed count other than one, throws
        // to the public caller's catch.
        if (entriesProcessed != Success || hr != HRESULT.S_OK)
        {
            HresultService.Throw_HResultException(hr);
        }

        // The native call writes the USN and per-entry result into the array element. They are
        // copied back into this local copy for the log line.
        placeholder.CreateUsn = placeholders[0].CreateUsn;
        placeholder.Result = placeholders[0].Result;

        // FileIdentity still points at the caller's live identifier string, so it can be read back
        // as UTF-16.
        _logger.LogInfoWithScope($"Placeholder created with USN {placeholder.CreateUsn} and file identity {Marshal.PtrToStringUni(placeholder.FileIdentity)}");
    }
}
