/*
 * Covers the app's lifecycle: preparing start-up, starting background services, logging start-up
 * details and exiting, with BeforeExitApplication for listeners.
 */
namespace Drabevex.Contracts.Services;

public interface IApplicationService
{
    event EventHandler<EventArgs> BeforeExitApplication;
    void LogStartUpInformation(string nameAppRequestedTheme);
    void ExitApplication();
    /// <summary>
    /// Returns a bool rather than throwing away the outcome, so start-up callers can branch on it.
    /// </summary>
    Task<bool> PrepareAppStart();
    Task InitializeBackgroundServices();
    IDictionary<string, string> GetWindowsVersionAsFriendlyDictionary();
    
}
