/*
 * BoxItem is one node type used for folders, files and notes alike, and its child lists nest
 * recursively and create themselves on first read. BoxItemCollectionEx pairs a box with a flat
 * item list and counts the files and notes in it. Display properties derive the extension, size
 * and local date from raw fields.
 */
using System;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxItem
    {
        private List<BoxItem> files;
        public string ID { get; set; }
        public string Name { get; set; }
        public int Depth { get; set; }
        public string Description { get; set; }
        public string Author { get; set; }
        public string AuthorId { get; set; }
        public string ParentId { get; set; }
        public long CreateDateLong { get; set; }
        public string Size { get; set; }
        public string NodeId { get; set; }
        public bool IsOwner { get; set; }
        public bool HasRead { get; set; }
        public string Path { get; set; }
        public string FileKey { get; set; }
        public string IV { get; set; }
        public bool IsNote { get; set; }
        public int AccessedCount { get; set; }
        public string NoteText { get; set; }
        public bool IsFolder { get; set; }
        public string boxID { get; set; }
        public List<BoxItem> Files
        {
            get
            {
                // Created lazily, so Files is never null on read, even after null was assigned.
                if (this.files == null)
                    this.files = new List<BoxItem>();
                return this.files;
            }
            set
            {
                this.files = value;
            }
        }
        private List<BoxItem> notes;
        public List<BoxItem> Notes
        {
            get
            {
                if (this.notes == null)
                    this.notes = new List<BoxItem>();
                return this.notes;
            }
            set
            {
                this.notes = value;
            }
        }
        private List<BoxItem> subFolders;
        public List<BoxItem> SubFolders
        {
            get
            {
                if (this.subFolders == null)
                    this.subFolders = new List<BoxItem>();
                return this.subFolders;
            }
            set
            {
                this.subFolders = value;
            }
        }
        public string Extension
        {
            get
            {
                // Notes report the fixed label "Box Note" before Name is read, so a note with a
                // null Name does not throw here.
                if (IsNote)
                    return "Box Note";
                if (Name.LastIndexOf('.') == -1)
                    return string.Empty;
                else
                    return Name.Substring(Name.LastIndexOf('.') + 1);
            }
        }
        public string LengthFormatted
        {
            get
            {
                string[] sizes = { "B", "KB", "MB", "GB" };
                double len = double.Parse(Size);
                int order = 0;
                // The loop stops at GB, so 3 TB worth of bytes is shown as "3072 GB".
                while (len >= 1024 && order + 1 < sizes.Length)
                {
                    order++;
                    len = len / 1024;
                }
                return String.Format("{0:0.##} {1}", len, sizes[order]);
            }
        }
        public string CreateDateFormatted
        {
            get
            {
                DateTime utcDateTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                DateTime localDateTime = utcDateTime.AddMilliseconds(CreateDateLong).ToLocalTime();

                System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("pt-BR");
                return localDateTime.ToString("d", currentCulture) + "  " + localDateTime.ToString("HH:mm");
            }
        }
        public bool HasNotification { get; set; }
        public int NotificationCount { get; set; }
        public string Icon { get; set; }
    }

    public class BoxItemCollectionEx
    {
        /// <summary>
        /// Box is stored as given; the counts below read only BoxItems.
        /// </summary>
        public DRABEVEX.Services.Core.DTO.Json.PrivacyBoxDto Box { get; set; }
        public List<BoxItem> BoxItems { get; set; }
        /// <summary>
        /// Counts every item whose IsNote is false, so folders count as files. A null or empty list
        /// gives 0, and a null entry throws.
        /// </summary>
        public int FileCount
        {
            get
            {
                int count = 0;
                if (BoxItems != null && BoxItems.Count > 0)
                {
                    foreach (var item in BoxItems)
                    {
                        if (!item.IsNote)
                            count++;
                    }
                }
                return (count);
            }
        }
        public int NoteCount
        {
            get
            {
                int count = 0;
                if (BoxItems != null && BoxItems.Count > 0)
                {
                    // Derived as the total minus FileCount: 5 items with 2 notes give FileCount 3
                    // and NoteCount 2. The list is walked again on each read.
                    count = BoxItems.Count - FileCount;
                }
                return (count);
            }
        }
    }
}
