using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
    /// <summary>
    /// One box event ready for display, with the time already turned into readable text.
    /// </summary>
    public class TranslatedNotification
    {
        public TranslatedNotification()
        {
        }

        /// <summary>
        /// Arguments are stored as given; no field is checked for null or empty.
        /// </summary>
        public TranslatedNotification(string time, BoxAction boxAction, string fileID, string boxID, string folderID, string description)
        {
           this.Time = time;
           this.Action = boxAction;
           this.FileID = fileID;
           this.BoxID = boxID;
           this.FolderID = folderID;
           this.Description = description;
        }

        /// <summary>
        /// User comprehensible (translated) time string chain
        /// </summary>
        public string Time { get; set; }
				/// <summary>
				/// Action performed 
				/// </summary>
        public BoxAction Action { get; set; }
				/// <summary>
				/// Id to file affected by the action
				/// </summary>
        public string FileID { get; set; }
				/// <summary>
				/// Box id
				/// </summary>
        public string BoxID { get; set; }
				/// <summary>
				/// Folder id
				/// </summary>
        public string FolderID { get; set; }
				/// <summary>
				/// Notification description
				/// </summary>
        public string Description { get; set; }
    }
}
