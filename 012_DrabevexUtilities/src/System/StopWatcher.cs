/*
 * Times a run and records named steps, then hands the results to a callback when disposed. Create
 * starts a Stopwatch and notes the local start time. Each Add records the time since the previous
 * Add, or since the start for the first one. Dispose stops the clock and passes the start time,
 * the recorded steps and the total elapsed time to the callback, which suits a using block.
 */
using System.Diagnostics;

namespace Drabevex.Utilities.System;

public sealed class StopWatcher : IDisposable
{
    private readonly DateTime _startLocalTime;
    private readonly Stopwatch _stopWatch;
    private readonly Action<DateTime, IEnumerable<(string eventName, TimeSpan span)>?, TimeSpan>? _actionElapsed;
    private readonly IList<(string eventName, TimeSpan span)> _appExecutionEventDetails = [];

    /// <summary>
    /// Holds the stopwatch reading at the last Add, so each new step measures only its own
    /// interval.
    /// </summary>
    private TimeSpan _lastActionElapsed = TimeSpan.Zero;

    private StopWatcher(Action<DateTime, IEnumerable<(string eventName, TimeSpan span)>?, TimeSpan> actionElapsed)
    {
        _startLocalTime = DateTime.Now;
        _stopWatch = new Stopwatch();
        _stopWatch.Start();
        _actionElapsed = actionElapsed;
    }

    public static StopWatcher Create(Action<DateTime, IEnumerable<(string eventName, TimeSpan span)>?, TimeSpan> actionElapsed)
    {
        return new StopWatcher(actionElapsed);
    }

    public void Add(string eventName)
    {
            // Example: calling Add("load") at 120 ms and then Add("parse") at 300 ms records 120
            // ms and 180 ms.
            _appExecutionEventDetails.Add((eventName, _stopWatch.Elapsed - _lastActionElapsed));
            _lastActionElapsed = _stopWatch.Elapsed;
    }

    public void Dispose()
    {
        _stopWatch.Stop();
        // The callback receives the instance's own step list, and the total includes any time
        // after the last Add.
        _actionElapsed?.Invoke(_startLocalTime, _appExecutionEventDetails, _stopWatch.Elapsed);
        GC.SuppressFinalize(this);// Suppress finalization to avoid overhead if the GC is trying to finalize this object
    }
}
