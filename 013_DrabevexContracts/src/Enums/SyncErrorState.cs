namespace Drabevex.Contracts.Enums;

/// <summary>
/// Stored as INTEGER (ItemSyncStates.SyncState) and written by name into the Explorer status
/// property, so the order and the names must stay.
/// </summary>
public enum SyncErrorState
{
    Nothing,
    ERROR_OUTSIDE_TIME_INTERVAL,
    ERROR_UNEXPECTED_RESPONSE,
    ERROR_CONNECTION_NOT_POSSIBLE,
    ERROR_AUTHENTICATION,
    ERROR_AUTHORIZATION,
    ERROR_SYNC_NOT_ALLOWED,
    ERROR_ENTRY_NO_LONGER_EXISTS,
    ERROR_CANNOT_MODIFY_PARENT_ITEM,
    ERROR_CANNOT_MODIFY,
    ERROR_UNKNOWN,
    SyncItemOutsideBoxes,
    UploadError,
    UploadRequired,
    UpdateOnServerRequired
}
