/*
 * Internal holder that keeps a new folder's name, its box ID, its parent folder ID and the
 * completion callback together as one object, all set by the constructor.
 */
namespace DRABEVEX.Services.Drabevex.Services
{
    internal class CreateFolderAsyncState
    {
        public string FolderName { get; set; }
        public string BoxID { get; set; }
        public string ParentID { get; set; }
        public CreateFolderAsyncCallback Callback { get; set; }

        public CreateFolderAsyncState(string folderName, string boxID, string parentID, CreateFolderAsyncCallback callback)
        {
            this.FolderName = folderName;
            this.BoxID = boxID;
            this.ParentID = parentID;
            this.Callback = callback;
        }
    }
}
