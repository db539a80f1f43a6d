/*
 * Fetches content for a file identifier, optionally with priority, through the given hydration
 * handler.
 */
namespace Drabevex.Contracts.Services;

public interface IFetchDataService
{
    Task FetchData(string fileIdentifier, bool hasPriority, IPlaceholderHydrationHandler placeholderHydrationHandler);
}
