/*
 * Contract for working with boxes: creating, editing and deleting them, browsing folders and
 * notes, uploading and downloading files, managing users and rights, and tracking unread items.
 * Box IDs are passed as strings everywhere, and most item calls also take a parent or node ID, so
 * callers first obtain IDs from listing calls such as GetAllBoxes, GetBoxItems or
 * GetFolderContent. Uploads take two steps: RequestUploadID supplies the upload ID that
 * BeginUploadFile needs, and upload progress is reported through the UploadProgress event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.DTO.Rest;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.Objects.Enums;
using UploadFileJsonResp = DRABEVEX.Services.Core.DTO.Json.UploadFileJsonResp;

namespace DRABEVEX.Services.Core.Interfaces
{
    public interface IBoxService
    {
        /// <summary>
        ///  Get all boxes
        /// </summary>
        List<PrivacyBoxSummary> GetAllBoxes();

        BoxContentDTO CreateBox(BoxContentDTO boxInfo, List<BoxUserInfoDto> boxUsers);
        bool DeleteBox(string boxID);
        BoxContentDTO EditBox(BoxContentDTO boxToModify, List<BoxUserInfoDto> boxUsers, UserType userType);

        PrivacyBoxDto GetBoxWithLazyLoading(string boxID);
        string GetBoxKey(string boxID);
        BoxFolderDto GetBoxItems(string boxID);
        /// <summary>
        /// Calling GetBoxItems(id) with one argument binds to the one-parameter overload above,
        /// because C# prefers the candidate that needs no omitted optional arguments; this overload
        /// is used only when folderID is passed.
        /// </summary>
        BoxFolderDto GetBoxItems(string boxID, string folderID = "");

        /// <summary>
        ///  Get Privacyand Compliance node based on Enterprise or Non Enterprise user
        /// </summary>
        /// <param name="boxId"></param>
        /// <returns></returns>
        BoxContentDTO GetCreateBoxDetail(string boxId = "0");

        BoxFolderJsonResp CreateFolder(string folderName, string boxID, string parentID);
        BoxFolderJsonRespPayload GetFolderContent(string folderID);
        BoxFileDto CreateNote(string boxId, string parentId, string noteTitle, string noteContent);
        BoxFileDto GetNote(string BoxId, string FolderId, string noteID);
        List<string> DeleteBoxItem(string boxID, string ParentId, string[] nodeId);
        UploadFileJsonResp RequestUploadID(string BoxID, string ParendID);

        /// <summary>
        /// The first overload sends a single stream with its size; the overload below takes a list
        /// of file strings. Both take a CancellationToken and a Type.
        /// </summary>
        bool BeginUploadFile(string BoxId, string UploadID, string SubFolderID, string size, string Option,
            Stream fileStream, string fileName, CancellationToken cancellationToken, Type type);

        bool BeginUploadFile(string BoxId, string UploadID, string SubFolderID, string Option, List<string> files,
            CancellationToken cancellationToken, Type type);
        Task<Stream> BeginDownloadFile(string BoxId, string nodeId, string fileName, CancellationToken cancellationToken);
        Task<Stream> BeginDownloadMultipleFile(List<string> fileIdList, CancellationToken cancellationToken);

        event EventHandler UploadProgress;

        BoxUserInfoDto GetBoxUserInfo(string boxID);
        List<BoxUserDto> GetBoxUsers(string boxID);
        List<BoxUserInfoDto> GetBoxAccessUsers(string boxID);
        MoveBoxItemJsonResp MoveBoxItems(string boxId, string itemId, string targetID);
        List<UnreadItem> GetUnreadItems();
        string RequestDownloadID(string BoxId, string nodeId, string fileName);
        string RequestDownloadIDForMultipleFiles(string url, List<string> fileIDList);
        bool RenameFolder(string newName, string boxID, string nodeID);

        bool MarkAllItemsUnread(string boxId, string nodeId, bool isFolder = false,
            bool markUnread = false);
        void ChangeUserRights(string boxId, string itemId, string rights, string param, BoxPermission boxPermission);
        bool ClearAllItemsUnread();
        void PerformFileCheckout(String boxID, String nodeID, bool isLock);
        Task<bool> RecordJournal(string itemid, string boxid);
    }
}
