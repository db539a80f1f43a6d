/*
 * Splits a full path into its root, the folder names between the root and the file, and the file
 * name, using Path to locate each piece.
 */
namespace Drabevex.Utilities.System;

public static class FileSystemUtilities
{
    public static (string root, string[] folders, string file) SplitFullFilename(string fullPath)
    {
        if (string.IsNullOrEmpty(fullPath))
        {
            throw new ArgumentNullException(nameof(fullPath), "Path cannot be null or empty");
        }

        string root = Path.GetPathRoot(fullPath);
        string dirName = Path.GetDirectoryName(fullPath) ?? string.Empty;
        string fileName = Path.GetFileName(fullPath);

        // Strips the root prefix. For example, C:\a\b\f.txt gives dirName a\b, and the split then
        // yields folders a and b. Empty entries from leading or doubled separators are removed by
        // the split.
        if (!string.IsNullOrEmpty(root) && dirName.StartsWith(root))
        {
            dirName = dirName[root.Length..];
        }
        
        string[] folders = dirName.Split(
            new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, 
            StringSplitOptions.RemoveEmptyEntries);

        return (root, folders, fileName);
    }
}
