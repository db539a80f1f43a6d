/*
 * Client-side model of a box with access counters, an owner flag, passcode fields and a lazily
 * created notification list. Type and TypeInString classify the box from RemainAccessCount and
 * IsOwn: a positive count gives Blue and zero gives Green, while IsOwn picks owner or guest. Boxes
 * sort by Name through CompareTo.
 */
using System;
using System.Collections.Generic;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
    public class PrivacyBox : IComparable<PrivacyBox>
    {
        private List<TranslatedNotification> notifications;

        public int AccessedCount { get; set; }
        public string ID { get; set; }
        public int PermAccessCount { get; set; }
        public string NickName { get; set; }
        public string AccessToken { get; set; }
        public int RemainAccessCount { get; set; }
        public string Name { get; set; }
        public bool IsOwn { get; set; }
        public int ItemCount { get; set; }
        public bool ShowInPortal { get; set; }
        public bool IsPasscodeRequired { get; set; }
        public string Passcode { get; set; }
        public string Thumbnail { get; set; }
        /// <summary>
        /// Example: RemainAccessCount 2 with IsOwn false returns Blue_Guest; 0 with IsOwn true
        /// passes all three checks and reaches Green_Owner.
        /// </summary>
        public BoxType Type
        {
            get
            {
                if (RemainAccessCount > 0 && !IsOwn) return BoxType.Blue_Guest;

                if (RemainAccessCount > 0 && IsOwn) return BoxType.Blue_Owner;

                if (RemainAccessCount == 0 && !IsOwn) return BoxType.Green_Guest;

                return BoxType.Green_Owner;
            }
        }
        public List<TranslatedNotification> Notifications { 
            get
            {
                // Created on first read, so callers can add to Notifications without a null check;
                // a null stored through the setter is replaced by a new list on the next get.
                if (notifications == null) notifications = new List<TranslatedNotification>();
                return this.notifications;
            }
            set
            {
                this.notifications = value;
            }
        }

        public string TypeInString
        {
            get
            {
                if (RemainAccessCount > 0 && IsOwn) return "Blue owner";

                if (RemainAccessCount > 0 && !IsOwn) return "Blue guest";

                if (RemainAccessCount == 0 && IsOwn) return "Green owner";

                return "Green guest";
            }
        }

        /// <summary>
        /// Copies the ten listed properties into a new object. Passcode, IsPasscodeRequired,
        /// Thumbnail and the notifications are left at their defaults, so the copy starts with an
        /// empty notification list.
        /// </summary>
        public PrivacyBox Clone()
        {
            return new PrivacyBox
            {
                AccessedCount = this.AccessedCount,
                ID = this.ID,
                PermAccessCount = this.PermAccessCount,
                NickName = this.NickName,
                AccessToken = this.AccessToken,
                RemainAccessCount = this.RemainAccessCount,
                Name = this.Name,
                IsOwn = this.IsOwn,
                ItemCount = this.ItemCount,
                ShowInPortal = this.ShowInPortal
            };
        }

        public int CompareTo(PrivacyBox other)
        {
            // string.CompareTo compares using the current culture, so the sort order can vary with
            // locale; an other box with a null Name sorts before any text.
            return Name.CompareTo(other.Name);
        }
    }
}
