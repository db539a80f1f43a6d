/*
 * Declares the asynchronous server calls: sign-in with a password or a verification code, SMS
 * resend, configuration fetch, logout, and operations on boxes, folders and files. Every call
 * takes a CancellationToken.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

/// <summary>
/// Server calls for one signed-in connection; most calls after sign-in are keyed by DrabevexHostKey
/// rather than by a full connection.
/// </summary>
public interface IRestApiService
{
    Task<LoginResultRestApiModel> Login(DrabevexConnection newConnection, string userName, string password,
        CancellationToken ct);

    /// <summary>
    /// Takes the same credentials as Login plus a LoginValidationType and the code. It returns
    /// LoginResultRestApi, not the LoginResultRestApiModel that Login returns.
    /// </summary>
    Task<LoginResultRestApi> LoginWithVerificationCode(DrabevexConnection connection, string userName, string password,
        LoginValidationType validationType, string verificationCode, CancellationToken ct);

    Task<bool> ResendSms(DrabevexConnection connection, CancellationToken ct);

    Task<UserConfiguration> GetConfiguration(DrabevexConnection newConnection, CancellationToken ct);

    Task<bool> Logout(DrabevexConnection connection, CancellationToken ct);
    
    /// <summary>
    /// Unlike Logout, this takes an explicit ssoLogoutUrl in addition to the connection.
    /// </summary>
    Task<bool> LogoutFromSsoSession(DrabevexConnection connection, string ssoLogoutUrl, CancellationToken ct);

    Task<GetBoxesResultModel> GetBoxes(DrabevexHostKey drabevexHostKey, CancellationToken ct);

    /// <summary>
    /// Both the box id and the root folder id are nullable, so callers may pass null for either.
    /// </summary>
    Task<FolderContentResultRestApiModel> GetFolderContent(DrabevexHostKey drabevexHostKey, string? drabevexBoxId,
        string? rootFolderId, CancellationToken ct);

    /// <summary>
    /// Takes the expected file size as a long alongside the file id.
    /// </summary>
    Task<DownloadResultModel> Download(DrabevexHostKey drabevexHostKey, string drabevexFileId, long expectedFileSize, CancellationToken ct);

    /// <summary>
    /// The result is a nullable FileModel, so callers must handle a null upload result.
    /// </summary>
    Task<FileModel?> Upload(DrabevexHostKey drabevexHostKey, string boxId, string parentFolderId, string localPath,
        UploadConflictResolution conflictResolution, CancellationToken ct);

    /// <summary>
    /// The result is a nullable FolderModel, so callers must handle a null result here too.
    /// </summary>
    Task<FolderModel?> CreateFolder(DrabevexHostKey drabevexHostKey, string boxId, string parentId, string name,
        CancellationToken ct);

    Task<bool> RenameItem(DrabevexHostKey drabevexHostKey, string boxId, string itemId, string newItemName,
        CancellationToken ct);

    Task<bool> MoveItem(DrabevexHostKey drabevexHostKey, string boxId, string itemId, string newParentId,
        CancellationToken ct);

    /// <summary>
    /// Files and folders are deleted through separate calls. Unlike rename and move, neither delete
    /// call takes a box id.
    /// </summary>
    Task<bool> DeleteFile(DrabevexHostKey drabevexHostKey, string fileId, CancellationToken ct);

    Task<bool> DeleteFolder(DrabevexHostKey drabevexHostKey, string folderId, CancellationToken ct);
}
