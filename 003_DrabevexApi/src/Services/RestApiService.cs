/*
 * Wraps the server's REST endpoints for login, logout, box and folder listing, file transfer and
 * item edits, and turns the responses into the app's contract models. Methods that take a
 * DrabevexHostKey look up a connection through the connection service and send requests through
 * that connection's ApiRequestHandler. The login, SMS, configuration and logout methods receive
 * the connection directly instead. Listing methods follow the server's Next value page by page
 * until it is null. Each public method catches its own failures and returns a failure value
 * (false, null, an empty result or a mapped result code), except cancellation through the caller's
 * token, which HandleException logs and rethrows.
 */
using Drabevex.Api.ApiPublic;
using Drabevex.Api.ApiPublic.ErrorHelper;
using Drabevex.Api.ApiPublic.Enums;
using Drabevex.Api.ApiUi;
using Drabevex.Api.ErrorHandling;
using Drabevex.Contracts.Constants;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Drabevex.Api.Services
{
    /// <summary>
    /// Holds no mutable state beyond the two injected dependencies, so calls do not depend on each
    /// other. The one ordering need is that a connection for the host key is registered with the
    /// connection service before any host-key method runs; otherwise that method logs and returns
    /// its failure value.
    /// </summary>
    public class RestApiService : IRestApiService
    {

        private readonly ILogger logger;
        /// <summary>
        /// Supplies the connection for a host key; each method taking a DrabevexHostKey calls
        /// GetConnection on it and treats a null result as an error.
        /// </summary>
        private readonly IServerAndUserConnectionService serverAndUserConnectionService;

        //Paging
        internal const int STATUS_CODE_FOR_SUCCESSFUL_DOWNLOAD = 200;
        /// <summary>
        /// Sent as AppId in the credential body of both login methods.
        /// </summary>
        internal const string APP_ID_FOR_PUBLIC_API = "YOUR_APP_ID";
        /// <summary>
        /// Page limit for the box listing, sent as limit= on every box list request.
        /// </summary>
        private const int PAGE_SIZE_BOXES = 3000;
        /// <summary>
        /// Page limit for one folder's item listing in GetPagedItemsForOneLevel.
        /// </summary>
        private const int PAGE_SIZE_BOX_CONTENT_ITEMS = 5000;
        /// <summary>
        /// Buffer size of the FileStream opened for upload.
        /// </summary>
        private const int BUFFER_SIZE_UPLOAD = 4096;

        public RestApiService(ILogger logger, IServerAndUserConnectionService serverAndUserConnectionService)
        {
            this.logger = logger;
            this.serverAndUserConnectionService = serverAndUserConnectionService;
        }

        /// <summary>
        /// Posts the credentials to the token endpoint and reports Successful only when a non-null
        /// UserInfo comes back; the user info itself is not kept. An ApiException is mapped through
        /// GetLoginResultFromApiException, which also fills the preferred and configured validation
        /// types from the error details. Any other exception, including the
        /// InvalidOperationException thrown below for a null response, is logged and gives
        /// NotSuccessful with Unknown validation type and an empty type list. Cancellation through
        /// ct is rethrown by HandleException instead.
        /// </summary>
        public async Task<LoginResultRestApiModel> Login(DrabevexConnection newConnection, string userName, string password, CancellationToken ct)
        {
            try
            {
                LoginCredentials credentials = new()
                {
                    Username = userName,
                    Password = password,
                    AppId = APP_ID_FOR_PUBLIC_API
                };

                var userInfo = await newConnection.ApiRequestHandler.SendRequestWithInputData<LoginCredentials, UserInfo>(
                    credentials, newConnection.DrabevexHostKey.HostName, "/api/authentication/token", ct);

                if (userInfo == null)
                {
                    throw new InvalidOperationException($"Login not successful for server {newConnection.DrabevexHostKey.HostName}.");
                }

                return new LoginResultRestApiModel()
                {
                    ApiResult = Contracts.Enums.LoginResultRestApi.Successful,
                    PreferredValidationType = Contracts.Enums.LoginValidationType.Unknown,
                    ConfiguredValidationTypes = Array.Empty<Contracts.Enums.LoginValidationType>(),
                };

            }
            catch (ApiException exApi)
            {
                return GetLoginResultFromApiException(exApi);
            }
            catch (Exception ex)
            {
                HandleException($"Login not successful for server {newConnection.DrabevexHostKey.HostName}.", ex, ct);
                return new LoginResultRestApiModel()
                {
                    ApiResult = Contracts.Enums.LoginResultRestApi.NotSuccessful,
                    PreferredValidationType = Contracts.Enums.LoginValidationType.Unknown,
                    ConfiguredValidationTypes = Array.Empty<Contracts.Enums.LoginValidationType>(),
                };
            }
        }

        /// <summary>
        /// Second login step on the same endpoint with the same credentials, plus the verification
        /// type sent as the enum member's name and the code the user entered. Unlike Login it
        /// returns only the result enum: only the error code of an ApiException is mapped, and
        /// validation types in the error details are not read. A null response is thrown and caught
        /// below as NotSuccessful.
        /// </summary>
        public async Task<LoginResultRestApi> LoginWithVerificationCode(DrabevexConnection connection, string userName, string password, LoginValidationType validationType, string verificationCode, CancellationToken ct)
        {
            try
            {
                LoginCredentialsWith2FA credentials = new()
                {
                    Username = userName,
                    Password = password,
                    AppId = APP_ID_FOR_PUBLIC_API,
                    VerifyTokenType = validationType.ToString(),
                    VerifyToken = verificationCode
                };

                var userInfo = await connection.ApiRequestHandler.SendRequestWithInputData<LoginCredentialsWith2FA, UserInfo>(
                    credentials, connection.DrabevexHostKey.HostName, "/api/authentication/token", ct);

                if (userInfo == null)
                {
                    throw new InvalidOperationException($"Login not successful for server {connection.DrabevexHostKey.HostName}.");
                }

                return LoginResultRestApi.Successful;
            }
            catch (ApiException exApi)
            {
                var loginResult = ApiResponseMapper.GetLoginResultFromErrorCode(exApi.ApiError as ErrorPublicApi);
                logger.LogInformation("Api error occurred. LoginResult {logingResult}", loginResult);
                return loginResult;
            }
            catch (Exception ex)
            {
                HandleException($"Unexpected exception during login to server {connection.DrabevexHostKey.HostName}.", ex, ct);
                return LoginResultRestApi.NotSuccessful;
            }
        }

        /// <summary>
        /// Asks the server to send the SMS code again and returns the boolean the server replies
        /// with. Any failure other than cancellation by ct gives false.
        /// </summary>
        public async Task<bool> ResendSms(DrabevexConnection connection, CancellationToken ct)
        {
            try
            {
                return await connection.ApiRequestHandler.SendRequestWithoutInputData<bool>(
                    connection.DrabevexHostKey.HostName, "/uiapi/AccountsAPI/v1/rest/sms/resend", ct);
            }
            catch (Exception ex)
            {
                HandleException($"Resend sms for server {connection.DrabevexHostKey.HostName} ends with an unexpected error.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Reads the account configuration and copies nick, id and logout URI into a new
        /// UserConfiguration. Returns null on any error. If the handler returns null, reading Nick
        /// throws, and the catch turns that into null as well.
        /// </summary>
        public async Task<UserConfiguration> GetConfiguration(DrabevexConnection newConnection, CancellationToken ct)
        {
            try
            {
                var configuration = await newConnection.ApiRequestHandler.SendRequestWithoutInputData<ClientConfiguration>(
                    newConnection.DrabevexHostKey.HostName, "/uiapi/AccountsAPI/v1/rest/configuration", ct);
                return new UserConfiguration()
                {
                    Nick = configuration.Nick,
                    Id = configuration.Id,
                    LogoutUri = configuration.LogoutUri
                };
            }
            catch (Exception ex)
            {
                HandleException($"GetConfiguration for server {newConnection.DrabevexHostKey.HostName} ends with an unexpected error.", ex, ct);
                return null;
            }
        }

        /// <summary>
        /// Deletes the current session token on the server. Returns true once the request completes
        /// without throwing; errors are logged and give false.
        /// </summary>
        public async Task<bool> Logout(DrabevexConnection connection, CancellationToken ct)
        {
            try
            {
                await connection.ApiRequestHandler.SendDeleteWithoutInputData(connection.DrabevexHostKey.HostName, "/api/authentication/token?session=THIS", ct);
                return true;
            }
            catch (Exception ex)
            {
                HandleException($"Logout request ends with an unexpected error for server {connection.DrabevexHostKey.HostName} and user {connection.DrabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Only the path and query of the given SSO logout URL are sent, as a GET to the
        /// connection's own host name; the URL's scheme and host are dropped. A string that Uri
        /// cannot parse as an absolute URI throws UriFormatException, which is caught and gives
        /// false.
        /// </summary>
        public async Task<bool> LogoutFromSsoSession(DrabevexConnection connection, string ssoLogoutUrl, CancellationToken ct)
        {
            try
            {
                var uri = new Uri(ssoLogoutUrl);
                await connection.ApiRequestHandler.SendGetRequestWithoutInputData(connection.DrabevexHostKey.HostName, uri.PathAndQuery, ct);
                return true;
            }
            catch (Exception ex)
            {
                HandleException($"Logout request for sso user ends with an unexpected error for server {connection.DrabevexHostKey.HostName} and user {connection.DrabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Collects every box of the user across all pages into one list of BoxModel. A single bad
        /// box aborts the whole call: a missing root folder or an unknown box type throws inside
        /// the loop. The result is then Successful = false with an empty array, not a partial list.
        /// </summary>
        public async Task<GetBoxesResultModel> GetBoxes(DrabevexHostKey drabevexHostKey, CancellationToken ct)
        {
            try
            {
                var boxes = new List<BoxModel>();

                // Without a registered connection the exception below lands in the catch and
                // yields the unsuccessful result.
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey);
                if (connection == null)
                {
                    throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");
                }

                // "0" requests the first page; after that, the server's Next value is passed back
                // unchanged and a null Next ends the loop. For example, if the first reply carries
                // a Next value and the second has Next null, two requests are made and the boxes
                // of both pages are returned.
                string? nextPage = "0";
                while (nextPage != null)
                {
                    var listBoxesResponse = await connection.ApiRequestHandler.SendRequestWithoutInputData<ListBoxesResponse>(
                        drabevexHostKey.HostName,
                        $"{UrlPaths.Boxes}?from={nextPage}&limit={PAGE_SIZE_BOXES}", ct);

                    foreach (var box in listBoxesResponse.Items)
                    {
                        boxes.Add(new BoxModel()
                        {
                            DrabevexHostKey = drabevexHostKey,
                            Name = box.Name.Trim(),
                            OriginalName = box.Name.Trim(),
                            DrabevexId = box.Id,
                            Description = box.Description,
                            ExpiresAt = box.DeleteConfig?.ScheduledDeletionAt?.UtcDateTime,
                            BoxType = GetBoxType(box),
                            Bytes = box.ContentSize,
                            LastContentChangedAt = box.ContentLastChangedAt.UtcDateTime,
                            RootFolderId = box.RootFolderId ?? throw new InvalidDataException($"Rootfolder is not set for box {box.Id}."),
                            SelectedForSync = false,
                            AccessValidityInterval = box.AccessValidityInterval == null ? null :
                               new AccessValidityIntervalModel() { StartAt = box.AccessValidityInterval.StartedAt, EndAt = box.AccessValidityInterval.EndAt },
                        });
                    }

                    nextPage = listBoxesResponse.Next;
                }
                logger.LogInfoWithScope($"{boxes.Count} boxes returned for server {drabevexHostKey.HostName}");

                return new GetBoxesResultModel() { Successful = true, Boxes = boxes };
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during getting box list for server {drabevexHostKey.HostName} and user {drabevexHostKey.UserId}.", ex, ct);
                return new GetBoxesResultModel() { Successful = false, Boxes = Array.Empty<BoxModel>() };
            }
        }

        /// <summary>
        /// Lists only the direct children of rootFolderId (one level, all pages) and returns them
        /// split into folders and files. It also returns the folder's own metadata, taken from the
        /// first page, as RootFolder. An ApiException is mapped to a specific
        /// FolderContentResultRestApi value from its error code, and any other failure gives Error.
        /// In both failure cases RootFolder is null and both item arrays are empty.
        /// </summary>
        public async Task<FolderContentResultRestApiModel> GetFolderContent(DrabevexHostKey drabevexHostKey, string drabevexBoxId, string rootFolderId, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey);
                if (connection == null)
                {
                    throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");
                }

                var folderModels = new List<FolderModel>();
                var fileModels = new List<FileModel>();

                // The first tuple element is the first page's response, which describes the listed
                // folder itself; the second holds the items of every page in server order.
                var (boxContentFolder, allItems) = await GetPagedItemsForOneLevel(connection.ApiRequestHandler, drabevexHostKey, drabevexBoxId, rootFolderId, ct);

                foreach (var item in allItems)
                {
                    // A cancellation here throws OperationCanceledException into the generic
                    // catch, where HandleException rethrows it because ct is cancelled.
                    ct.ThrowIfCancellationRequested();

                    // Items that are neither FOLDER nor FILE are skipped silently.
                    if (item.Type == ItemType.FOLDER)
                    {
                        folderModels.Add(new FolderModel()
                        {
                            DrabevexHostKey = drabevexHostKey,
                            DrabevexBoxId = drabevexBoxId,
                            Name = item.Name.Trim(),
                            Description = null,
                            DrabevexId = item.Id,
                            ParentFolderId = item.ParentFolderId,
                            CreatedAt = item.CreatedAt.UtcDateTime
                        });
                    }
                    else if (item.Type == ItemType.FILE)
                    {
                        fileModels.Add(new FileModel()
                        {
                            DrabevexHostKey = drabevexHostKey,
                            Name = item.Name,
                            Description = null,
                            DrabevexId = item.Id,
                            ParentFolderId = item.ParentFolderId,
                            CreatedAt = item.CreatedAt.UtcDateTime,
                            Size = item.Size
                        });
                    }
                }

                // RootFolder is built from the first page's response, so its name, description and
                // parent describe rootFolderId itself, not any item in it.
                return new FolderContentResultRestApiModel()
                {
                    RootFolder = new FolderModel()
                    {
                        DrabevexHostKey = drabevexHostKey,
                        DrabevexBoxId = drabevexBoxId,
                        Name = boxContentFolder.Name.Trim(),
                        Description = boxContentFolder.Description,
                        DrabevexId = boxContentFolder.Id,
                        ParentFolderId = boxContentFolder.ParentFolderId,
                        CreatedAt = boxContentFolder.CreatedAt.UtcDateTime
                    },
                    Items = (folderModels, fileModels),
                    ResultRestApi = FolderContentResultRestApi.Successful
                };
            }
            catch (ApiException exApi)
            {
                // The cast yields null when the error is of another type; the mapper then receives
                // null and the log shows "null" as the error code.
                var apiError = exApi.ApiError as ErrorPublicApi;
                var folderContentResult = ApiResponseMapper.GetFolderContentResultFromErrorCode(apiError);
                logger.LogInformation("Api error occurred for box {BoxId} on server {HostName}. ErrorCode: {ErrorCode}, FolderContentResult: {FolderContentResult}",
                    drabevexBoxId, drabevexHostKey.HostName, apiError?.ErrorCode ?? "null", folderContentResult);
                return new FolderContentResultRestApiModel()
                {
                    RootFolder = null,
                    Items = (Array.Empty<FolderModel>(), Array.Empty<FileModel>()),
                    ResultRestApi = folderContentResult
                };
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during getting box content for {drabevexBoxId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return new FolderContentResultRestApiModel()
                {
                    RootFolder = null,
                    Items = (Array.Empty<FolderModel>(), Array.Empty<FileModel>()),
                    ResultRestApi = FolderContentResultRestApi.Error
                };
            }
        }

        /// <summary>
        /// Streams file content from the files endpoint. expectedFileSize is handed to the request
        /// handler, and the returned DownloadResultModel, including its ContentStream, is passed
        /// back as is; this method does not read or dispose the stream. On success two info lines
        /// are written, the first with the fixed __SYNC-ACTIVITY__ prefix and direction DOWNLOAD,
        /// logging 0 bytes when the result carries no size. Exceptions give an unsuccessful result
        /// with no stream and no size.
        /// </summary>
        public async Task<DownloadResultModel> Download(DrabevexHostKey drabevexHostKey, string drabevexFileId, long expectedFileSize, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                var downloadResult = await connection.ApiRequestHandler.SendRequestWithFileStreamResponse(
                    drabevexHostKey.HostName, $"{UrlPaths.Files}/{drabevexFileId}/content", expectedFileSize, ct);

                if (downloadResult.Successful)
                {
                    logger.LogInformation("{PREFIX} {UserId} on {Server} {Direction} {FileId} with {FileSizeInBytes}bytes",
                        "__SYNC-ACTIVITY__", drabevexHostKey.UserId, drabevexHostKey.HostName, "DOWNLOAD", drabevexFileId, downloadResult.ExpectedFileSize ?? 0);
                    logger.LogInformation("Download successful for file {FileId} on server {HostName}.", drabevexFileId, drabevexHostKey.HostName);
                }
                else
                {
                    logger.LogInformation("Download failed for file {FileId} on server {HostName}.", drabevexFileId, drabevexHostKey.HostName);
                }

                return downloadResult;
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during downloading {drabevexFileId} from server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return new DownloadResultModel()
                {
                    Successful = false,
                    ContentStream = null,
                    ExpectedFileSize = null
                };
            }
        }

        /// <summary>
        /// Uploads a local file into parentFolderId and returns a FileModel for it. It returns null
        /// when the request fails, the server reports an unaccepted result, or the stored size
        /// differs from the local length. The file is opened read-only with FileShare.ReadWrite, so
        /// other handles may still read and write it during the upload. Its length is read once at
        /// open, sent as the size query parameter and later compared with the size the server
        /// reports.
        /// </summary>
        public async Task<FileModel> Upload(DrabevexHostKey drabevexHostKey, string boxId, string parentFolderId, string localPath, UploadConflictResolution conflictResolution, CancellationToken ct)
        {
            // Stays null on every path except the success branch and is returned after the catch,
            // so exceptions also yield null.
            FileModel? newFile = null;
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                using (var fileStream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, bufferSize: BUFFER_SIZE_UPLOAD, useAsync: true))
                {
                    // The escaped name, for example "a b.txt" becoming "a%20b.txt", is what the
                    // handler receives and what goes, masked, into the activity log.
                    var fileName = Uri.EscapeDataString(Path.GetFileName(localPath));
                    var fileSize = fileStream.Length;
                    var uploadResult = await connection.ApiRequestHandler.SendRequestForUploadWithStream<UploadItemResponse>(
                        fileName, fileStream, drabevexHostKey.HostName, $"{UrlPaths.Folders}/{parentFolderId}/upload?size={fileSize}&conflictResolution={conflictResolution}", ct);

                    // A null response or one without Item is logged as a failure and leaves the
                    // result null.
                    if (uploadResult != null && uploadResult.Item != null)
                    {
                        // Upload request is successful, when upload result is "Success" or File was "Overwritten", if user had chosen "Overwrite"
                        bool uploadIsSuccessful = uploadResult.Item.UploadResult == UploadResult.SUCCESS
                            || uploadResult.Item.UploadResult == (conflictResolution == UploadConflictResolution.CreateNewVersion ? UploadResult.SUCCESS : UploadResult.OVERWRITTEN);

                        // SUCCESS is accepted for every conflict resolution. OVERWRITTEN is
                        // accepted for every resolution except CreateNewVersion, because for
                        // CreateNewVersion the second comparison tests SUCCESS again. In addition,
                        // the size the server reports must equal the local length read at open.
                        if (uploadIsSuccessful && uploadResult.Item.Size == fileSize)
                        {
                            newFile = new FileModel()
                            {
                                DrabevexHostKey = drabevexHostKey,
                                DrabevexId = uploadResult.Item.Id,
                                ParentFolderId = parentFolderId,
                                CreatedAt = uploadResult.Item.CreatedAt.UtcDateTime,
                                Name = uploadResult.Item.Name,
                                Size = fileSize,
                                Description = null
                            };

                            // Same __SYNC-ACTIVITY__ line format as in Download, here with
                            // direction UPLOAD, the box and folder ids and the masked file name.
                            logger.LogInformation("{PREFIX} {UserId} on {Server} {Direction} B:{BoxId} D:{FolderId} F:'{FileName}' with {FileSizeInBytes}bytes",
                                "__SYNC-ACTIVITY__", drabevexHostKey.UserId, drabevexHostKey.HostName, "UPLOAD", boxId, parentFolderId, fileName.ToMaskedString(), newFile!.Size);

                            logger.LogInformation("Upload successful with result {UploadResult}. File was uploaded to parent folder with id {ParentFolderId} on server {HostName} for user {User}.",
                                uploadResult.Item.UploadResult, parentFolderId, drabevexHostKey.HostName, drabevexHostKey.UserId);
                        }
                        else
                        {
                            logger.LogError("Upload to parent folder with id {ParentFolderId} on server {HostName} for user {User} failed with result {UploadResult}.",
                                parentFolderId, drabevexHostKey.HostName, drabevexHostKey.UserId, uploadResult.Item.UploadResult);
                        }
                    }
                    else
                    {
                        logger.LogError("Upload failed. File was not uploaded to parent folder with id {ParentFolderId} on server {HostName} for user {User}.",
                            parentFolderId, drabevexHostKey.HostName, drabevexHostKey.UserId);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during upload to parent folder with id {parentFolderId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
            }

            return newFile;
        }


        /// <summary>
        /// Creates a folder under parentId in the box with OnExists set to "ABORT". The response
        /// counts only when it has an id and its name equals the requested name. Any other response
        /// throws InvalidDataException, which the catch logs and turns into null, just as for a
        /// missing connection or a failed request. CreatedAt is converted from the server's
        /// millisecond timestamp.
        /// </summary>
        public async Task<FolderModel?> CreateFolder(DrabevexHostKey drabevexHostKey, string boxId, string parentId, string name, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey);
                if (connection == null)
                {
                    throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");
                }

                FolderCreation folderCreation = new()
                {
                    Name = name,
                    OnExists = "ABORT"
                };

                var response = await connection.ApiRequestHandler.SendRequestWithInputData<FolderCreation, FolderCreationResponse>(
                    folderCreation, drabevexHostKey.HostName, $"{UrlPaths.Children}/{boxId}/{parentId}", ct);

                // The invariant-culture comparison is case-sensitive, so a reply named "docs" for
                // a requested "Docs", or "Docs 2" for "Docs", takes the failure branch.
                if (response != null && response.Id != null && string.Equals(name, response.Name, StringComparison.InvariantCulture))    //success
                {
                    logger.LogInfoWithScope("Folder with id " + response.Id + " successfully created on server " + drabevexHostKey.HostName);

                    return new FolderModel()
                    {
                        DrabevexHostKey = drabevexHostKey,
                        DrabevexId = response.Id,
                        DrabevexBoxId = boxId,
                        ParentFolderId = parentId,
                        Name = name,
                        CreatedAt = GetDateTimeFromMilliseconds(response.DateCreated),
                        Description = null
                    };
                }
                else
                {
                    throw new InvalidDataException("The response of CreateFolder faulted. Or the requested name was changed.");
                }
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during creating folder '{name.ToMaskedString()}' in parent folder {parentId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return null;
            }
        }

        /// <summary>
        /// Renames a file or folder through a webapp command URL. The new name is escaped with
        /// Uri.EscapeDataString and sent as param of cmd=rename. Returns true when the POST
        /// completes without throwing, since the server's reply is not inspected. Errors give false
        /// after logging, and cancellation by ct is rethrown.
        /// </summary>
        public async Task<bool> RenameItem(DrabevexHostKey drabevexHostKey, string boxId, string itemId, string newItemName, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                await connection.ApiRequestHandler.SendPostRequestWithoutInputData(
                    drabevexHostKey.HostName,
                    $"/webapp/rest/boxes/{boxId}/{itemId}?cmd=rename&param={Uri.EscapeDataString(newItemName)}&opt=nopt", ct);
                return true;

            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during renaming file or folder {itemId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Moves an item under newParentId with cmd=move on the same webapp path as RenameItem;
        /// newParentId goes into the query as given. True means only that the request did not
        /// throw.
        /// </summary>
        public async Task<bool> MoveItem(DrabevexHostKey drabevexHostKey, string boxId, string itemId, string newParentId, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                await connection.ApiRequestHandler.SendPostRequestWithoutInputData(
                    drabevexHostKey.HostName,
                    $"/webapp/rest/boxes/{boxId}/{itemId}?cmd=move&param={newParentId}&opt=nopt", ct);
                return true;

            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during moving file or folder {itemId} to new parent {newParentId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Deletes a file by id with a DELETE on the files path; returns false after logging on any
        /// error except cancellation by ct.
        /// </summary>
        public async Task<bool> DeleteFile(DrabevexHostKey drabevexHostKey, string fileId, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                await connection.ApiRequestHandler.SendDeleteWithoutInputData(drabevexHostKey.HostName, $"{UrlPaths.Files}/{fileId}", ct);
                return true;
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during deleting file {fileId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Same as DeleteFile but on the folders path; only the folder id is sent, no box id.
        /// </summary>
        public async Task<bool> DeleteFolder(DrabevexHostKey drabevexHostKey, string folderId, CancellationToken ct)
        {
            try
            {
                var connection = serverAndUserConnectionService.GetConnection(drabevexHostKey)
                    ?? throw new InvalidOperationException($"No connection found for hostname {drabevexHostKey.HostName} and userId {drabevexHostKey.UserId}");

                await connection.ApiRequestHandler.SendDeleteWithoutInputData(drabevexHostKey.HostName, $"{UrlPaths.Folders}/{folderId}", ct);
                return true;
            }
            catch (Exception ex)
            {
                HandleException($"Exception occurred during deleting folder {folderId} on server {drabevexHostKey.HostName} for user {drabevexHostKey.UserId}.", ex, ct);
                return false;
            }
        }

        /// <summary>
        /// Shared catch logic for all public methods. An OperationCanceledException, which includes
        /// TaskCanceledException, goes to HandleOperationCanceledException with " The operation was
        /// cancelled." appended. Any other exception is logged with scope and swallowed, so the
        /// caller goes on to return its failure value.
        /// </summary>
        private void HandleException(string generalMessageText, Exception ex, CancellationToken ct)
        {
            if (ex is OperationCanceledException ocException)
            {
                HandleOperationCanceledException($"{generalMessageText} The operation was cancelled.", ocException, ct);
            }
            else
            {
                logger.LogExceptionWithScope(ex, generalMessageText);
            }
        }

        /// <summary>
        /// Tells cancellation by ct apart from other cancellations by checking the token. If ct is
        /// cancelled, the event is logged as info and the exception is rethrown, escaping the
        /// caller's catch block to whoever awaited the public method. If ct is not cancelled, it is
        /// logged as a request timeout warning and swallowed, and the caller returns its failure
        /// value.
        /// </summary>
        private void HandleOperationCanceledException(string logMessageText, OperationCanceledException operationCanceledException, CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                logger.LogInfoWithScope($"{logMessageText} Reason: Canceled by user or other process.");
                // Because this throw happens inside the caller's catch block, the caller's return
                // statement after HandleException is never reached.
                throw operationCanceledException;
            }
            else
            {
                logger.LogWarning("{LogMessageText} Reason: Request timeout was exceeded.", logMessageText);
            }
        }
        #region ToMethods
        /// <summary>
        /// Converts milliseconds since the Unix epoch to a UTC DateTime. For example, 1500 gives a
        /// time 1.5 seconds after the epoch, and negative values give times before it.
        /// </summary>
        private static DateTime GetDateTimeFromMilliseconds(long milliSeconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliSeconds).UtcDateTime;
        }

        /// <summary>
        /// Maps the API box type to the contract type. DATAROOM gives Dataroom. PRIVACY gives
        /// ExpiringPrivacy when a deletion is scheduled and Privacy otherwise. Any other value
        /// throws, which in GetBoxes aborts the whole listing.
        /// </summary>
        private static Contracts.Enums.BoxType GetBoxType(ListBoxesItem box)
        {
            return box.Type switch
            {
                Api.ApiPublic.BoxType.DATAROOM => Contracts.Enums.BoxType.Dataroom,
                Api.ApiPublic.BoxType.PRIVACY => box.DeleteConfig?.ScheduledDeletionAt != null ? Contracts.Enums.BoxType.ExpiringPrivacy : Contracts.Enums.BoxType.Privacy,
                _ => throw new InvalidOperationException("Invalid box type received from api!"),
            };
        }

        /// <summary>
        /// Maps the error code to a login result and the error Details to the preferred and
        /// configured validation types. If the error is not an ErrorPublicApi, or exApi is null,
        /// apiError is null and every mapper receives null. The exception is logged at Information
        /// level together with the mapped result.
        /// </summary>
        private LoginResultRestApiModel GetLoginResultFromApiException(ApiException? exApi)
        {
            var apiError = exApi?.ApiError as Api.ApiPublic.ErrorPublicApi;
            var loginResult = ApiResponseMapper.GetLoginResultFromErrorCode(apiError);
            logger.Log(LogLevel.Information, exApi, "Api error occurred exception: {exception}. LoginResult {logingResult}", exApi, loginResult);
            return new LoginResultRestApiModel()
            {
                ApiResult = loginResult,
                PreferredValidationType = ApiResponseMapper.GetPreferredValidationTypeFromDetailInfo(apiError?.Details),
                ConfiguredValidationTypes = ApiResponseMapper.GetConfiguredValidationTypesFromDetailInfo(apiError?.Details)
            };
        }

        private static bool MatchesServerRenamePattern(string filename, string baseFilename)
        {
            // Server renames duplicates as "filename(1).ext", "filename(2).ext", etc
            string baseNameWithoutExt = Path.GetFileNameWithoutExtension(baseFilename);
            string extension = Path.GetExtension(baseFilename);

            // Regex pattern: basename(optional number in parentheses)extension.
            // Example: for test.txt => test.txt, test(1).txt, test(2).txt

            string serverRenamePattern = @"^" + Regex.Escape(baseNameWithoutExt) + @"(\(\d+\))?" + Regex.Escape(extension) + @"$";
            return Regex.IsMatch(filename, serverRenamePattern, RegexOptions.IgnoreCase, ApplicationConstants.DEFAULT_REGEX_TIMEOUT);
        }
        #endregion

        /// <summary>
        /// Fetches every page of one folder's direct items and returns the first page's response as
        /// folder metadata together with all items in server order. The loop always runs at least
        /// once because nextPage starts at "0", so metadata is set whenever the method returns. A
        /// null response or one with an empty Id on any page throws InvalidDataException and
        /// discards the items already read; GetFolderContent turns that into an Error result.
        /// </summary>
        private static async Task<(ListItemsResponse metadata, List<FolderItem> items)> GetPagedItemsForOneLevel(IApiRequestHandler apiRequestHandler, DrabevexHostKey drabevexHostKey, string drabevexBoxId, string folderId, CancellationToken ct)
        {
            var allItems = new List<FolderItem>();

            ListItemsResponse? metadata = null;
            string? nextPage = "0";
            while (nextPage != null)
            {
                //Every folder content is returned.
                var folderResponse = await apiRequestHandler.SendRequestWithoutInputData<ListItemsResponse>(
                    drabevexHostKey.HostName,
                    $"{UrlPaths.Folders}/{folderId}/items?from={nextPage}&limit={PAGE_SIZE_BOX_CONTENT_ITEMS}", ct);

                if (folderResponse == null || String.IsNullOrEmpty(folderResponse.Id))
                {
                    throw new InvalidDataException($"No valid content returned from folder {folderId} for box {drabevexBoxId} on server {drabevexHostKey.HostName}.");
                }

                // Only the first page is kept as metadata; later pages contribute only their
                // items.
                if (metadata == null)
                {
                    metadata = folderResponse;
                }

                allItems.AddRange(folderResponse.Items);

                nextPage = folderResponse.Next;
            }

            return (metadata, allItems);
        }
    }
}
