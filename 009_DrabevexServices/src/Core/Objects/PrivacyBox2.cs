/*
 * Extends PrivacyBoxDto with a lazily created RootFolder and notification list, plus the same Blue
 * or Green, owner or guest classification as PrivacyBox, here driven by Contingent and IsOwner.
 * The copy constructor lifts each listed DTO field into the new object so a DTO can be wrapped,
 * and CompareTo orders boxes by Name.
 */
using System;
using System.Collections.Generic;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
		/// <summary>
		/// Served as enhanced PrivacyBoxDto class
		/// </summary>
    public class PrivacyBox2:PrivacyBoxDto, IComparable<PrivacyBox2>
    {
        private BoxFolderDto _rootFolder = null;
        private List<TranslatedNotification> notifications;

        public PrivacyBox2()
        {
        }

        /// <summary>
        /// Field-by-field copy. RootFolder goes through this class's property setter, so a null
        /// folder on the source becomes an empty BoxFolderDto on first read.
        /// </summary>
        public PrivacyBox2(PrivacyBoxDto box)
        {
            AccessCount = box.AccessCount;
            Author = box.Author;
            AuthorId = box.AuthorId;
            BoxKey = box.BoxKey;
            Contingent = box.Contingent;
            Created = box.Created;
            Desc = box.Desc;
            EnableNotify = box.EnableNotify;
            ID = box.ID;
            IsOwner = box.IsOwner;
            Name = box.Name;
            NotifyEnabled = box.NotifyEnabled;
            UsePasscode = box.UsePasscode;
            PermanentAccess = box.PermanentAccess;
            Readable = box.Readable;
            ShowInPortal = box.ShowInPortal;
            Size = box.Size;
            UsePasscode = box.UsePasscode;
            Writeable = box.Writeable;
            RootFolder = box.RootFolder;
        }

        public BoxFolderDto RootFolder
        {
            get
            {
                // Never returns null: a missing folder is replaced by a new empty BoxFolderDto,
                // which is then kept for later reads.
                if (_rootFolder == null) _rootFolder = new BoxFolderDto();
                return _rootFolder;
            }
            set { _rootFolder = value; }
        }

        public string TypeInString
        {
            get
            {
                if (Contingent > 0 && IsOwner) return "Blue owner";

                if (Contingent > 0 && !IsOwner) return "Blue guest";

                if (Contingent == 0 && IsOwner) return "Green owner";

                return "Green guest";
            }
        }

        /// <summary>
        /// Example: Contingent 5 with IsOwner true fails the first check and returns Blue_Owner;
        /// Contingent 0 with IsOwner false returns Green_Guest.
        /// </summary>
        public BoxType Type
        {
            get
            {
                if (Contingent > 0 && !IsOwner) return BoxType.Blue_Guest;

                if (Contingent > 0 && IsOwner) return BoxType.Blue_Owner;

                if (Contingent == 0 && !IsOwner) return BoxType.Green_Guest;

                return BoxType.Green_Owner;
            }
        }

        public List<TranslatedNotification> Notifications { 
            get
            {
                // Created on first read so callers can append without a null check; the setter may
                // store null, which the next get replaces.
                if (notifications == null) notifications = new List<TranslatedNotification>();
                return this.notifications;
            }
            set
            {
                this.notifications = value;
            }
        }

        public int CompareTo(PrivacyBox2 other)
        {
            // string.Compare accepts null names, placing null before any text, and compares by the
            // current culture.
            return string.Compare(this.Name, other.Name);
        }
    }
}
