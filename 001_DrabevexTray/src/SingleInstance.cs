namespace Drabevex.Tray;

/// <summary>
/// The single-instance lock of the tray program, and the named events through which a second start
/// tells the running instance to show or hide its window, or to quit.
/// </summary>
internal static class SingleInstance
{
    internal const string SHOW_WINDOW = "show-window";
    internal const string HIDE_WINDOW = "hide-window";
    internal const string QUIT = "quit";

    private static readonly string InstanceName = $"Local\\drabevex-sync-{Environment.UserName}";

    private static Mutex? _mutex;

    internal static MutexReleaseReason? ReleaseReason { get; private set; }

    internal static bool TryAcquire()
    {
        _mutex = new Mutex(true, InstanceName, out var createdNew);
        return createdNew;
    }

    /// <summary>
    /// Releases the lock once; the first reason given is kept.
    /// </summary>
    internal static void Release(MutexReleaseReason reason)
    {
        if (_mutex is null || ReleaseReason is not null)
        {
            return;
        }

        ReleaseReason = reason;
        try
        {
            _mutex.ReleaseMutex();
        }
        catch (ApplicationException)
        {
            // Released from a thread that does not own it (an unhandled exception elsewhere): the
            // system frees it when the process ends.
        }
    }

    internal static void SignalRunningInstance(string silentSwitch)
    {
        if (EventWaitHandle.TryOpenExisting($"{InstanceName}-{silentSwitch}", out var handle))
        {
            using (handle)
            {
                handle.Set();
            }
        }
    }

    /// <summary>
    /// Runs the action each time a second start asks for the switch.
    /// </summary>
    internal static void OnSignal(string silentSwitch, Action action)
    {
        var handle = new EventWaitHandle(false, EventResetMode.AutoReset, $"{InstanceName}-{silentSwitch}");
        ThreadPool.RegisterWaitForSingleObject(handle, (_, _) => action(), null, Timeout.Infinite, false);
    }
}
