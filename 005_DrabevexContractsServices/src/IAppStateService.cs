/*
 * Reports the app's current state, answers whether it is in a given state, and raises
 * AppStateChanged. Contributors are attached with RegisterAppStateContributors and detached with
 * UnregisterAppStateContributors.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;


namespace Drabevex.Contracts.Services;

public interface IAppStateService
{
    event AppStateChangedEventHandler AppStateChanged;
    AppState GetAppState();
    bool IsInState(AppState state);
    void RegisterAppStateContributors();
    void UnregisterAppStateContributors();
}
