/*
 * Turns an existing local item at a path into a placeholder with the given identifier, returning a
 * bool.
 */
namespace Drabevex.Contracts.Services;

public interface IConvertToPlaceholderService
{
    bool ConvertLocalItemToPlaceholder(string path, string identifier);
}
