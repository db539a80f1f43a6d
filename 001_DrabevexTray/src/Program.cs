/*
 * Reads the -silent switch and takes the per-user single-instance lock. A later start cannot take
 * the lock, so it signals the running instance and returns. A quit with no running instance ends
 * at once. Otherwise WinUI runs App until the dispatcher shuts down, and the lock is released
 * after that.
 */
using Drabevex.Tray.DI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace Drabevex.Tray;

/// <summary>
/// Start of the tray program. One instance runs per user; a second start hands its switch
/// (-silent=show-window|hide-window|quit) to the running instance and ends.
/// </summary>
public static class Program
{
    private const string SWITCH_SILENT = "-silent";

    [STAThread]
    public static int Main(string[] args)
    {
        // Each argument is split at its first '=' only, so "-silent=quit" gives ["-silent",
        // "quit"]. Arguments with no '=' give one part and are skipped. The first match wins, and
        // with none the switch is null.
        var silentSwitch = args.Select(a => a.Split('=', 2)).FirstOrDefault(a => a.Length == 2 && a[0] == SWITCH_SILENT)?[1];

        if (!SingleInstance.TryAcquire())
        {
            using var minimalHost = HostFactory.CreateHost(HostConfigurationType.Minimal);
            minimalHost.Services.GetRequiredService<ILogger>().LogInformation("Another instance is running; it is asked to {Switch}", silentSwitch ?? SingleInstance.SHOW_WINDOW);
            SingleInstance.SignalRunningInstance(silentSwitch ?? SingleInstance.SHOW_WINDOW);
            return 0;
        }

        // There is no running instance to quit, so the lock just taken is released and no UI
        // starts.
        if (silentSwitch == SingleInstance.QUIT)
        {
            SingleInstance.Release(MutexReleaseReason.NormalAppClose);
            return 0;
        }

        AppDomain.CurrentDomain.UnhandledException += (_, _) => SingleInstance.Release(MutexReleaseReason.OnUnhandledDomainException);

        WinRT.ComWrappersSupport.InitializeComWrappers();
        Application.Start(_ =>
        {
            // The synchronization context on the UI thread lets App's awaits continue on that
            // thread.
            SynchronizationContext.SetSynchronizationContext(new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread()));
            new App(silentSwitch);
        });

        SingleInstance.Release(MutexReleaseReason.NormalAppClose);
        return 0;
    }
}
