/*
 * Writes a content stream to a file path opened with the given FileMode, returning a long.
 */
namespace Drabevex.Contracts.Services;

public interface IFileStreamWriterService
{
    Task<long> WriteToFile(Stream contentStream, string filePath, FileMode fileMode, CancellationToken ct);
}
