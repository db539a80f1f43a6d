namespace Drabevex.Contracts.Enums;

/// <summary>
/// The name is sent as the conflictResolution query value of an upload.
/// </summary>
public enum UploadConflictResolution
{
    Error,
    Overwrite,
    CreateNewVersion
}
