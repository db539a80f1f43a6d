namespace Drabevex.Contracts.Enums;

/// <summary>
/// State of the whole application, shown in the tray and the activity view. The first name of each
/// value is the one with a translation key (APPSTATE_*); the others are the names other parts use
/// for the same state.
/// </summary>
public enum AppState
{
    None,
    Normal,
    Error,
    NotAuthenticated,
    Synchronizing,
    UploadOrDownloadInProgress,

    NONE = None,
    Ok = Normal,
    Idle = Normal,
    SYNCHRONIZED = Normal,
    Stopped = Error,
    SyncError = Error,
    ERROR = Error,
    Init = NotAuthenticated,
    INIT = NotAuthenticated,
    AuthenticationRequired = NotAuthenticated,
    SignedOut = NotAuthenticated,
    Update = Synchronizing,
    Syncing = Synchronizing,
    CONNECTING = Synchronizing,
    Demanding = UploadOrDownloadInProgress,
    Busy = UploadOrDownloadInProgress,
    PROCESSING = UploadOrDownloadInProgress
}
