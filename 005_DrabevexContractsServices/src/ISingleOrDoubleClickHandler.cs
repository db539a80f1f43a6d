/*
 * Declares a single parameterless call, HandleClicks, that returns nothing.
 */
namespace Drabevex.Contracts.Services;

public interface ISingleOrDoubleClickHandler
{
    void HandleClicks();
}
