/*
 * Two note shapes. BoxNote is a plain record with its date as a string. BoxNote2 mirrors BoxFile's
 * fields plus NoteText and derives the extension, readable size and local date the same way.
 */
using System;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxNote
    {
        public string BoxID { get; set; }
        public string Subject { get; set; }
        public string NoteText { get; set; }
        public int Accessed { get; set; }
        public string NoteID { get; set; }
        public string ParentNoteId { get; set; }
        public int Length { get; set; }
        public bool Own { get; set; }
        public string CreateDate { get; set; }
        public bool IsNote { get; set; }
    }

    /// <summary>
    /// This is the element type of BoxFolder.Notes, so notes sit beside files in a folder tree.
    /// </summary>
    public class BoxNote2
    {
        public string ID { get; set; }
        public string Name { get; set; }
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
        public string Iv { get; set; }
        public int AccessedCount { get; set; }
        public string NoteText { get; set; }
        public string Extension
        {
            get
            {
                // Unlike BoxItem, a note here gets no fixed label. The extension comes from Name,
                // is empty when there is no dot, and a null Name throws.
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
                // double.Parse uses the current culture, so decimal or grouped Size text is read
                // with that culture's separators. A null or non-numeric Size throws.
                double len = double.Parse(Size);
                int order = 0;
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
                // Epoch milliseconds in UTC are shifted to local time, then shown as the pt-BR
                // short date plus 24-hour time.
                DateTime utcDateTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                DateTime localDateTime = utcDateTime.AddMilliseconds(CreateDateLong).ToLocalTime();

                System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("pt-BR");
                return localDateTime.ToString("d", currentCulture) + "  " + localDateTime.ToString("HH:mm");
            }
        }
        public bool HasNotification { get; set; }
    }
}
