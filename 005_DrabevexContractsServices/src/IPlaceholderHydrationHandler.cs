/*
 * Fills a placeholder's content either from a stream, returning a long, or from a local file. It
 * can also mark hydration as unsuccessful or reset its status, and every call carries the expected
 * file size.
 */
namespace Drabevex.Contracts.Services;

public interface IPlaceholderHydrationHandler
{
    Task<long> WriteToFileFromStream(Stream stream, string filePath, long expectedFileSize, CancellationToken ct);
    Task HydratePlaceHolderFromLocalFile(string filePath, long expectedFileSize, CancellationToken ct);
    void SetHydrationToUnsuccessful(long expectedFileSize);
    void ResetStatus();
}
