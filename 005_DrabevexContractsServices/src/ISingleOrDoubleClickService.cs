/*
 * Declares a HandleClick entry point, SingleClick and DoubleClick events, and a settable
 * initialization flag.
 */
namespace Drabevex.Contracts.Services;

public interface ISingleOrDoubleClickService
{
    bool IsInitialzed { get; set; }
    event EventHandler SingleClick;
    event EventHandler DoubleClick;

    void HandleClick();
}
