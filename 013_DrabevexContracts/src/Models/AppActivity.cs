/*
 * Each factory fixes the activity kind and derives the name from its argument, which is empty for
 * app start and close, and the constructor stamps the time.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

/// <summary>
/// One entry of the activity list; built only by the factory methods.
/// </summary>
public class AppActivity
{
    private AppActivity(AppActivityKind kind, string name)
    {
        Kind = kind;
        Name = name;
        // Local clock time, fixed once here because none of the properties has a setter.
        Timestamp = DateTime.Now;
    }

    public AppActivityKind Kind { get; }
    public string Name { get; }
    public DateTime Timestamp { get; }

    public static AppActivity CreateAppStartActivity() => new(AppActivityKind.AppStart, string.Empty);
    public static AppActivity CreateAppCloseActivity() => new(AppActivityKind.AppClose, string.Empty);

    public static AppActivity CreateSyncActivity(string boxName, bool started) =>
        new(started ? AppActivityKind.SyncStarted : AppActivityKind.SyncFinished, boxName);

    public static AppActivity CreateDownloadActivity(DownloadModel download) => new(AppActivityKind.Download, download.FileName);
    /// <summary>
    /// Only the last path segment is kept, so a LocalFilePath of C:\Box\docs\a.pdf gives the name
    /// a.pdf.
    /// </summary>
    public static AppActivity CreateUploadActivity(UploadModel upload) =>
        new(AppActivityKind.Upload, global::System.IO.Path.GetFileName(upload.LocalFilePath));
}
