/*
 * Declares a factory that builds a click handler from two callbacks, one for a single click and
 * one for a double click.
 */
namespace Drabevex.Contracts.Services;

public interface ISingleOrDoubleClickHandlerFactory
{
    ISingleOrDoubleClickHandler Create(Action onSingleClick, Action onDoubleClick);
}
