/*
 * Creates the periodic timer wrapper for auto-sync; no period is passed in, so the factory sets
 * it.
 */
namespace Drabevex.Contracts.Services;

public interface IPeriodicSyncTimerWrapperFactory
{
    IPeriodicSyncTimerWrapper CreateAutoSyncTimer();
}
