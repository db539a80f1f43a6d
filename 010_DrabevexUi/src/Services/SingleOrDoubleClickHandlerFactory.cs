/*
 * Builds a click handler whose timer waits 225 milliseconds, so a second click must arrive within
 * that window to count as a double click.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Utilities;

namespace Drabevex.Ui.Services;

public class SingleOrDoubleClickHandlerFactory : ISingleOrDoubleClickHandlerFactory
{
    public ISingleOrDoubleClickHandler Create(
        Action onSingleClick,
        Action onDoubleClick)
    {
        return new SingleOrDoubleClickHandler(
            new DispatcherTimerWrapper(TimeSpan.FromMilliseconds(225)),
            onSingleClick,
            onDoubleClick);
    }
}
