/*
 * Builds the auto-sync timer from the configured interval in minutes, so a setting of 15 ticks
 * every 15 minutes. A zero or negative setting makes PeriodicTimer throw.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class PeriodicSyncTimerWrapperFactory : IPeriodicSyncTimerWrapperFactory
{
	private readonly IAppSettingsService _appSettingsService;

	public PeriodicSyncTimerWrapperFactory(IAppSettingsService appSettingsService)
	{
		_appSettingsService = appSettingsService;
	}

	public IPeriodicSyncTimerWrapper CreateAutoSyncTimer()
	{
		return new PeriodicSyncTimerWrapper(TimeSpan.FromMinutes(_appSettingsService.AutoSyncIntervalInMinutes));
	}
}
