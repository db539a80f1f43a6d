/*
 * Bundles the inputs of box operations with the callback for each operation, so one object can
 * carry both through an asynchronous call. Every class here is a plain holder: the constructor
 * copies its parameters into settable properties as given, nulls included. Nothing in these
 * classes validates input or invokes the callback.
 */
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    /// <summary>
    /// Keeps the box ID apart from the folder object, so the folder being edited and the box it
    /// belongs to travel together with the edit callback.
    /// </summary>
    internal class EditFolderAsyncState
    {
        public string SelectedBoxID { get; set; }
        public BoxFolder SelectedFolder { get; set; }
        public EditFolderAsyncCallback Callback { get; set; }

        public EditFolderAsyncState(string selectedBoxID, BoxFolder selectedFolder, EditFolderAsyncCallback callback)
        {
            SelectedBoxID = selectedBoxID;
            SelectedFolder = selectedFolder;
            Callback = callback;
        }
    }

    internal class DeleteFolderAsyncState
    {
        public BoxFolder SelectedFolder { get; set; }
        public DeleteFolderAsyncCallback Callback { get; set; }

        public DeleteFolderAsyncState(BoxFolder selectedFolder, DeleteFolderAsyncCallback callback)
        {
            SelectedFolder = selectedFolder;
            Callback = callback;
        }
    }

    /// <summary>
    /// Holds only the callback, so the unread-items request carries no box or item values.
    /// </summary>
    internal class GetUnreadItemsAsyncState
    {
        public GetUnreadItemsAsyncCallback Callback { get; set; }

        public GetUnreadItemsAsyncState(GetUnreadItemsAsyncCallback callback)
        {
            Callback = callback;
        }
    }

    /// <summary>
    /// Identifies the box by an access token rather than a box ID.
    /// </summary>
    internal class QueryBoxAsyncHelperObj
    {
        public string BoxAccessToken { get; set; }
        public QueryBoxStatusAsyncCallback Callback { get; set; }

        public QueryBoxAsyncHelperObj(string boxAccessToken, QueryBoxStatusAsyncCallback callback)
        {
            BoxAccessToken = boxAccessToken;
            Callback = callback;
        }
    }
    /// <summary>
    /// Keeps source and target item IDs in separate string properties. The constructor takes the
    /// source first and does not check that the two differ.
    /// </summary>
    internal class MoveBoxItemAsyncHelperObj
    {
        public string SourceItemID { get; set; }
        public string TargetItemID { get; set; }
        public MoveBoxItemAsyncCallback Callback { get; set; }

        public MoveBoxItemAsyncHelperObj(string sourceItemID, string targetItemID, MoveBoxItemAsyncCallback callback)
        {
            SourceItemID = sourceItemID;
            TargetItemID = targetItemID;
            Callback = callback;
        }
    }
    /// <summary>
    /// Holds only the box ID and the callback, because the box object itself is what this call
    /// returns.
    /// </summary>
    internal class GetBoxWithRootFolderAsyncState
    {
        public string BoxID { get; set; }
        public GetBoxWithRootFolderAsyncCallback Callback { get; set; }

        public GetBoxWithRootFolderAsyncState(string boxID, GetBoxWithRootFolderAsyncCallback callback)
        {
            BoxID = boxID;
            Callback = callback;
        }
    }
}
