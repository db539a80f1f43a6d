namespace Drabevex.Contracts.Enums;

/// <summary>
/// Kind of an entry in the activity list; Upload, Download, Send and Receive count as traffic.
/// </summary>
public enum AppActivityKind
{
    AppStart,
    AppClose,
    SyncStarted,
    SyncFinished,
    Upload,
    Download,
    Send,
    Receive
}
