/*
 * Wraps direct System.IO calls on the local sync folder for the other sync services. Most members
 * pass straight through and let IO exceptions reach the caller. GetChildFolders, GetFiles and
 * GetFileInfo instead return an empty list or null when the path is missing. CleanupFolderContent
 * and CountFilesAndFolders catch failures and report them through the logger or the returned list.
 * DeleteFolder, and through it CleanupFolderContent, reset folder attributes with
 * SetFileAttributeNormalForAllSubitems before the recursive delete.
 */
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Diagnostics;

namespace Drabevex.Services.Sync;
public class FileExplorerInteractionService : IFileExplorerInteractionService
{
    private readonly ILogger _logger;
    /// <summary>
    /// Compared with IOException.HResult in CleanupFolderContent so that a locked-file failure gets
    /// its own log message; every other failure falls to the general handler.
    /// </summary>
    private const int ErrorSharingViolation = -2147024864;

    public FileExplorerInteractionService(ILogger logger) => _logger = logger;

    public void DeleteFile(string filePath) => File.Delete(filePath);

    public void DeleteFolder(string folderPath)
    {
        // All folders are synced, therefore are not read only.
        SetFileAttributeNormalForAllSubitems(folderPath);

        // The attribute reset above runs first over the whole folder tree; it touches only
        // directories, so files inside keep whatever attributes they have when the recursive
        // delete runs.
        var folderInfo = new DirectoryInfo(folderPath);
        folderInfo.Delete(recursive: true);
    }

    public IEnumerable<string> GetChildFolders(string fullPath)
    {
        // Starts empty so that a missing folder yields an empty sequence instead of an exception.
        var directoryList = new List<string>();

        if (Directory.Exists(fullPath))
        {
            // MaxRecursionDepth is set to 1 to only get the direct child folders and not the whole recursive subtree.
            directoryList = Directory.GetDirectories(fullPath, searchPattern: "*", new EnumerationOptions { MaxRecursionDepth = 1 }).ToList();
        }

        return directoryList;
    }

    public IEnumerable<string> GetFiles(string fullPath)
    {
        // Same rule as GetChildFolders: a missing folder gives an empty list, and only the top
        // level is read, not subfolders.
        var filePaths = new List<string>();

        if (Directory.Exists(fullPath))
        {
            var directoryInfo = new DirectoryInfo(fullPath);

            filePaths = directoryInfo.GetFiles()
                .Where(f => !(f.Attributes.HasFlag(FileAttributes.Hidden))) // placeholders from other companies e.g. ownCloud have hidden files in order to not interfere with our placeholders so we have to exclude them here
                .Select(fileInfo => fileInfo.FullName)
            .ToList();
        }

        return filePaths;
    }

    public bool FolderExists(string fullPath) => Directory.Exists(fullPath);

    public bool FileExists(string fullPath) => File.Exists(fullPath);

    public void MoveFolder(string oldFullPath, string newFullPath)
    {
        var directoryInfo = new DirectoryInfo(oldFullPath);
        directoryInfo.MoveTo(newFullPath);
    }

    public void MoveFile(string oldFullPath, string newFullPath)
    {
        var fileInfo = new FileInfo(oldFullPath);
        fileInfo.MoveTo(newFullPath);
    }

    public void EnsureFolderExists(string folderPath)
    {
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }
    }

    public void CleanupFolderContent(string folderPath)
    {
        try
        {
            if (Directory.Exists(folderPath))
            {
                // Deletes the folder itself and then recreates it empty, so callers find the same
                // path afterwards with no content; when the folder does not exist, nothing is
                // created.
                DeleteFolder(folderPath);

                Directory.CreateDirectory(folderPath);
            }
        }
        catch (IOException ioEx) when (ioEx.HResult == ErrorSharingViolation)
        {
            // Failures are logged and swallowed, not rethrown; if the delete stopped partway or
            // the recreate step was not reached, the folder is left as the failure found it.
            _logger.LogExceptionWithScope(ioEx, $"Cleanup for folder {folderPath.ToMaskedString()} was not successful because file is locked");
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, $"Cleanup for folder {folderPath.ToMaskedString()} was not successful");
        }
    }

    /// <summary>
    /// Counts recursively, and each child call uses the default countRootFolder = true, so every
    /// subfolder counts itself once. Example: a root with countRootFolder false, 2 files and one
    /// subfolder holding 3 files gives (1, 5). A failure at any level is caught inside that level's
    /// call and added to the list, so sibling folders are still counted. The root is already
    /// counted if the failure came after the increment.
    /// </summary>
    public (int foldersCount, int filesCount, IList<(Exception exception, string description)> accessDeniedExceptions) CountFilesAndFolders(string path, bool countRootFolder = true)
    {
        int foldersCount = 0;
        int filesCount = 0;

        var accessDeniedExceptions = new List<(Exception exception, string description)>();

        try
        {
            if (countRootFolder)
            {
                foldersCount++;
            }

            filesCount += Directory.GetFiles(path, "*", SearchOption.TopDirectoryOnly).Length;

            string[] subDirs = Directory.GetDirectories(path);
            foreach (var dir in subDirs)
            {
                var (subFolders, subFiles, accessDenied) = CountFilesAndFolders(dir);
                foldersCount += subFolders;
                filesCount += subFiles;
                accessDeniedExceptions.AddRange(accessDenied);
            }
        }
        catch (UnauthorizedAccessException ex)
        {
            // The path appears in the description only while a debugger is attached; otherwise
            // only the exception type name is recorded. The general handler below adds non-access
            // errors to the same list.
            accessDeniedExceptions.Add((ex, Debugger.IsAttached ? $"Access denied to '{path}'!" : $"Access denied to a file or folder: {ex.GetType().Name}!"));
        }
        catch (Exception ex)
        {
            accessDeniedExceptions.Add((ex, Debugger.IsAttached ? $"Error accessing '{path}': {ex.Message}" : $"Error accessing a file or folder: {ex.GetType().Name}!"));
        }


        return (foldersCount, filesCount, accessDeniedExceptions);
    }


    public IEnumerable<string> GetAllFoldersBelowPath(string folderPath)
    {
        // Returns folders at every depth, not including folderPath itself, and throws when
        // folderPath is missing, unlike GetChildFolders.
        return Directory.GetDirectories(folderPath, searchPattern: "*", searchOption: SearchOption.AllDirectories);
    }

    public IEnumerable<string> GetAllFilesBelowPath(string folderPath)
    {
        return Directory.GetFiles(folderPath, searchPattern: "*", searchOption: SearchOption.AllDirectories);
    }

    public IEnumerable<string> GetFilesAndFoldersByPath(string folderPath)
    {
        // Top level only, and the result lists all folders first, then all files.
        var dirs = Directory.GetDirectories(folderPath, searchPattern: "*", SearchOption.TopDirectoryOnly);
        var files = Directory.GetFiles(folderPath, searchPattern: "*", SearchOption.TopDirectoryOnly);

        return dirs.Concat(files);
    }

    public string? GetParentFolderPath(string folderPath)
    {
        var directoryInfo = new DirectoryInfo(folderPath);
        // Null when folderPath is a drive root with no parent.
        return directoryInfo.Parent?.FullName;
    }

    public IFileInfoWrapper? GetFileInfo(string filePath)
    {
        // A missing file gives null, not an exception.
        if (!File.Exists(filePath))
        {
            return null;
        }

        return new Drabevex.Services.Utilities.FileInfoWrapper(filePath);
    }

    private void SetFileAttributeNormalForAllSubitems(string folderPath)
    {
        // Sets Normal on this folder and then recurses into each subfolder; files are never
        // visited.
        File.SetAttributes(folderPath, FileAttributes.Normal);

        var directoryPaths = Directory.GetDirectories(folderPath);

        foreach (var directoryPath in directoryPaths)
        {
            SetFileAttributeNormalForAllSubitems(directoryPath);
        }
    }
}
