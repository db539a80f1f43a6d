/*
 * Folder content outcomes; Ok and SUCCESS_FOUND equal Successful, and ERROR_SYNC_NOT_ALLOWED
 * equals RESTRICTED_ACTION.
 */
namespace Drabevex.Contracts.Enums;

public enum FolderContentResultRestApi
{
    UNDEFINED,
    Successful,
    Error,
    RESTRICTED_ACTION,
    CALL_TO_ACTION_REQUIRED,
    ERROR_OUTSIDE_TIME_INTERVAL,

    Ok = Successful,
    SUCCESS_FOUND = Successful,
    ERROR_SYNC_NOT_ALLOWED = RESTRICTED_ACTION
}
