/*
 * Marks a file path as changed or resets that mark, and lists placeholders of changed files for a
 * box. Entries in that list may be null.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IChangedFilesTrackerService
{
    Task<IEnumerable<PlaceholderModel?>> GetChangedFilePathsForBox(string boxName);
    Task SetFileChangedStatus(string filePath);
    Task ResetFileChangedStatus(string filePath);
}
