/*
 * Flat row model for a box item. Its creation time is kept as a long behind a string property, and
 * display properties derive the extension, size and an English date. Rows can be cloned shallowly
 * or sorted by user status through the non-generic IComparable.
 */
using System;
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxItemList : IComparable
    {
        /// <summary>
        /// Milliseconds since the Unix epoch, exposed as text through CreationTime.
        /// </summary>
        private long creationTime;
        public int AccessCount { get; set; }
        public string Author { get; set; }
        public string AuthorId { get; set; }
        public string BoxId { get; set; }
        public string CreationTime
        {
            get
            {
                return creationTime.ToString();
            }
            set
            {
                // Convert.ToInt64 turns null into 0 and throws FormatException for non-numeric
                // text, so a bad value fails when assigned, not when displayed.
                creationTime = Convert.ToInt64(value);
            }
        }
        public int Depth { get; set;}
        public string Description { get; set; }
        public string FileKey { get; set; }
        public bool IsFolder { get; set; }
        public bool HasRead { get; set; }
        public string ItemID { get; set; }
        public bool IsNote { get; set; }
        public bool IsOwner { get; set; }
        public string IV { get; set; }
        public string ItemName
        {
            get;set;
        }
        public string NodeID { get; set; }
        public string NoteText { get; set; }
        public string ParentId { get; set; }
        public string Size { get; set; }
        public FileOptions? Option { get; set; }
        public string ConversionStatus { get; set; }
        public string Extension
        {
            get
            {
                if (IsNote)
                    return "Box Note";
                if (ItemName.LastIndexOf('.') == -1)
                    return string.Empty;
                else
                    return ItemName.Substring(ItemName.LastIndexOf('.') + 1);
            }
        }
        public string LengthFormatted
        {
            get {
                string[] sizes = {"B", "KB", "MB", "GB"};
                double len = double.Parse(Size);
                int order = 0;
                while (len >= 1024 && order + 1 < sizes.Length) {
                    order++;
                    len = len / 1024;
                }
                return String.Format("{0:0.##} {1}", len, sizes[order]);
            }
        }
        public string CreateDateFormatted{
            get{
                DateTime utcDateTime = new DateTime (1970,1,1,0,0,0,System.DateTimeKind.Utc);
                DateTime localDateTime = utcDateTime.AddMilliseconds (creationTime).ToLocalTime ();

                // Uses en-US month abbreviations with "dd MMM yyyy", unlike the pt-BR short dates
                // of the other item types.
                System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("en-US");
                return localDateTime.ToString("dd MMM yyyy", currentCulture) + "  " + localDateTime.ToString("HH:mm");
            }
        }
        public bool HasNotification { get; set; }
        public int NotificationCount { get; set; }
        public UserStatus Status { get; set; }

        public BoxItemList(){}

        public BoxItemList(string itemName)
        {
            this.ItemName = itemName;
        }

        /// <summary>
        /// Sets only the listed fields. creationTime goes through the CreationTime setter, so a
        /// non-numeric string throws here.
        /// </summary>
        public BoxItemList(string itemName, string itemID, string nodeID, string parentID, bool isFolder, int notificationCount, string creationTime, string author, bool isOwner, string type, string size) {
            this.ItemName = itemName;
            this.ItemID = itemID;
            this.NodeID = nodeID;
            this.ParentId = parentID;
            this.IsFolder = isFolder;
            this.IsOwner = isOwner;
            this.NotificationCount = notificationCount;
            this.CreationTime = creationTime;
            this.Author = author;
            this.Type = type;
            this.Size = size;
        }

        public BoxItemList Clone()
        {
            // Shallow copy: reference members such as Tag and FileLock are shared with the
            // original, while numbers, flags and enums are copied as values.
            return (BoxItemList)MemberwiseClone();
        }

        #region IComparable Members

        /// <summary>
        /// Orders rows by the underlying value of Status, as used by List.Sort or Array.Sort. Any
        /// other object, including null, fails the type check and throws.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (!(obj is BoxItemList))
                throw new NotImplementedException("obj is not BoxItemList");
            BoxItemList list = obj as BoxItemList;
            return Status.CompareTo(list.Status);
        }

        #endregion

        public object Tag { get; set; }
        public string Type { get; set; }
        public DRABEVEX.Services.Core.DTO.Json.BoxFileLock FileLock { get; set; }
    }
}
