/*
 * Folder node in a tree. Each folder holds its sub-folders, files and notes in lists that are
 * created empty on first read. CreateDateFormatted builds a local creation-time string the same
 * way as BoxFile.
 */
using System;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxFolder
    {
        public string FolderID { get; set; }
        public string FolderName { get; set; }
        public string Description { get; set; }
        public string Author { get; set; }

        public string nodeID { get; set; }
        public string AuthorId { get; set; }
        public string ParentId { get; set; }
        public long CreationDate { get; set; }
        public string Size { get; set; }
        public bool IsOwner { get; set; }
        public bool HasRead { get; set; }
        public bool IsFolder { get; set; }

        /// <summary>
        /// Stays null until the getter first runs, or again after null is assigned through the
        /// setter.
        /// </summary>
        private List<BoxFolder> _subFolders;
        public List<BoxFolder> SubFolders
        {
            get
            {
                // Because the list is created on read, callers can Add without a null check.
                // Assigning null makes the next read start a fresh empty list, so the old contents
                // are dropped.
                if (_subFolders == null)
                {
                    _subFolders = new List<BoxFolder>();
                }
                return _subFolders;
            }
            set
            {
                this._subFolders = value;
            }
        }

        private List<BoxFile> _files;
        public List<BoxFile> Files
        {
            get
            {
                if (_files == null)
                {
                    _files = new List<BoxFile>();
                }
                return _files;
            }
            set
            {
                this._files = value;
            }
        }

        private List<BoxNote2> _notes;
        public List<BoxNote2> Notes
        {
            get
            {
                if (_notes == null)
                {
                    _notes = new List<BoxNote2>();
                }
                return _notes;
            }
            set
            {
                this._notes = value;
            }
        }

        public string CreateDateFormatted
        {
            get
            {
                // CreationDate is milliseconds since the Unix epoch (UTC). The result is in local
                // time: the pt-BR short date (day/month/year), two spaces, then 24-hour time.
                DateTime utcDateTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                DateTime localDateTime = utcDateTime.AddMilliseconds(CreationDate).ToLocalTime();

                System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("pt-BR");
                return localDateTime.ToString("d", currentCulture) + "  " + localDateTime.ToString("HH:mm");
            }
        }
    }
}
