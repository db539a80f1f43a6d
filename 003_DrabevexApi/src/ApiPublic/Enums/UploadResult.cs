namespace Drabevex.Api.ApiPublic.Enums;

/// <summary>
/// What happened to an upload when a file with the same name exists.
/// </summary>
internal enum UploadResult
{
    RENAMED, // Successfully created with other File with the same name
    OVERWRITTEN, // Successfully create overwrite the existing file.
    SKIPPED, // Not created because other File with same name already exists.
    SUCCESS, // Successfully created file
    ERROR // Creating file was failed
}
