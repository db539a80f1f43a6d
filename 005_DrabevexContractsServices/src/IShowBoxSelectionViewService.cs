/*
 * Declares paired calls that register and unregister for a box-selection-required event, plus an
 * asynchronous call that shows box selection for one DrabevexHostKey.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IShowBoxSelectionViewService
{
    void RegisterToBoxSelectionRequiredEvent();
    void UnregisterFromBoxSelectionRequiredEvent();
    Task ShowBoxSelection(DrabevexHostKey hostKey);
}
