/*
 * Wraps a PeriodicTimer: waiting returns true on each tick and false once the timer is disposed,
 * and it throws OperationCanceledException when the token is cancelled.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class PeriodicSyncTimerWrapper : IPeriodicSyncTimerWrapper
{
	private readonly PeriodicTimer _periodicTimer;

	public PeriodicSyncTimerWrapper(TimeSpan syncInterval)
	{
		_periodicTimer = new PeriodicTimer(syncInterval);
	}

	public async Task<bool> WaitForNextTickAsync(CancellationToken ct)
	{
		return await _periodicTimer.WaitForNextTickAsync(ct);
	}

	public void DisposeTimer()
	{
		_periodicTimer.Dispose();
	}
}
