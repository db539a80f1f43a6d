/*
 * Record naming one unread entry by box, folder and item ID plus its UnreadItemType; the
 * four-argument constructor fills every property, while the empty one leaves them unset.
 */
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
    public class UnreadItem
    {
        public string BoxID { get; set; }
        public string FolderID { get; set; }
        public string ItemID { get; set; }
        public UnreadItemType Type { get; set; }
        public UnreadItem()
        {
        }

        public UnreadItem(string boxID, string folderID, string itemID, UnreadItemType type)
        {
            this.BoxID = boxID;
            this.FolderID = folderID;
            this.ItemID = itemID;
            this.Type = type;
        }
    }
}
