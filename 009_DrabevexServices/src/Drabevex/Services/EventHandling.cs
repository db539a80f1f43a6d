/*
 * Delegate types for asynchronous results from the box and login services. Most follow the event
 * pattern of a sender plus a typed args object. GetServerVersionAsyncCallback and the two
 * authentication callbacks take only their result value. Several delegates share one args type:
 * create, get and edit box all take PrivacyBoxInfoArgs, and get and create note both take
 * BoxNoteInfoArgs. Each delegate is still its own type, so a handler of one cannot be stored as
 * another without wrapping it.
 */
using DRABEVEX.Services.Core.Objects;
using System;


namespace DRABEVEX.Services.Drabevex.Services
{
    public delegate void GetAllBoxesAsyncCallback(object sender, GetAllBoxesAsyncArgs e);
    public delegate void GetBoxAccessLogsAsyncCallback(object sender, GetBoxAccessLogAsyncArgs e);
    public delegate void GetBoxAccessTokenAsyncCallback(object sender, GetBoxAccessTokenArgs e);
    public delegate void CreateBoxAsyncCallback(object sender, PrivacyBoxInfoArgs e);
    public delegate void DeleteBoxAsyncCallback(object sender, DeleteBoxResultArgs e);
    public delegate void GetBoxAsyncCallback(object sender, PrivacyBoxInfoArgs e);
    public delegate void GetBoxWithRootFolderAsyncCallback(object sender, GetBoxWithRootFolderArgs e);
    public delegate void GetBoxItemsAsyncCallback(object sender, GetBoxItemsAsyncArgs e);
    public delegate void CreateFolderAsyncCallback(object sender, BoxFolderInfoArgs e);
    public delegate void EditFolderAsyncCallback(object sender, EditFolderAsyncArgs e);
    public delegate void DeleteFolderAsyncCallback(object sender, DeleteFolderAsyncArgs e);
    public delegate void GetNoteAsyncCallback(object sender, BoxNoteInfoArgs e);
    public delegate void CreateNoteAsyncCallback(object sender, BoxNoteInfoArgs e);
    public delegate void DeleteBoxItemAsyncCallback(object sender, DeleteBoxItemResultArgs e);
    /// <summary>
    /// This has the same signature as DeleteBoxItemAsyncCallback but is a separate delegate type;
    /// the two are not assignable to each other.
    /// </summary>
    public delegate void DeleteBoxItemAsycCallback(object sender, DeleteBoxItemResultArgs e);
    public delegate void MoveBoxItemAsyncCallback(object sender, MoveBoxItemArgs e);
    public delegate void GetUnreadItemsAsyncCallback(object sender, GetUnreadItemsArgs e);
    public delegate void GetUploadIDAsyncCallback(object sender, GetUploadIDArgs e);

    public delegate void GetServerVersionAsyncCallback(Version serverVersion);
    public delegate void JoinBoxAsyncCallback(object sender, JoinBoxAsyncArgs e);
    public delegate void AuthenticationAsyncCallback(LoginResult loginResult);
    public delegate void AuthenticaitonWithPasscodeAsyncCallback(LoginResult loginResult);
    public delegate void GetAfterLoginInfoAsyncCallback(object sender, AfterLoginInfoArgs e);
    public delegate void QueryBoxStatusAsyncCallback(object sender, QueryBoxAsyncArgs e);
    public delegate void EditBoxAsyncCallback(object sender, PrivacyBoxInfoArgs e);

}
