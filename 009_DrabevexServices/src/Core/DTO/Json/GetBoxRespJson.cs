using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class GetBoxRespJson
    {
        /// <summary>
        /// These lists are plain auto-properties, so each stays null when its key is absent.
        /// </summary>
        [DataMember]
        public List<bool> S { get; set; }

        [DataMember]
        public List<GetBoxRespJsonOption> O { get; set; }

        [DataMember]
        public List<GetBoxRespJsonInfo> I { get; set; }
    }

    [DataContract]
    public class GetBoxRespJsonOption
    {
        /// <summary>
        /// [T]ype
        /// </summary>
        [DataMember]
        public string T { get; set; }

        /// <summary>
        /// [P]roperty
        /// </summary>
        [DataMember]
        public PrivacyBoxDto P { get; set; }

        /// <summary>
        /// Response Code
        /// </summary>
        [DataMember]
        public string R { get; set; }

        /// <summary>
        /// Option Code
        /// </summary>
        [DataMember]
        public int Y { get; set; }
    }

    /// <summary>
    /// Flat box record whose Flag bits back the Is* properties; CompareTo sorts by Name and Clone
    /// copies shallowly.
    /// </summary>
    [DataContract]
    public class PrivacyBoxSummary : System.IComparable<PrivacyBoxSummary>
    {
        /// <summary>
        /// Box Id
        /// </summary>
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Author Id
        /// </summary>
        [DataMember(Name = "owner")]
        public long AuthorID { get; set; }

        /// <summary>
        /// The owner id above is read from "owner" as a long, while BoxContentDTO reads the same
        /// key as a string.
        /// </summary>
        [DataMember(Name = "ownerName")]
        public string Author { get; set; }

        [DataMember(Name = "joinName")]
        public string JoinName { get; set; }

        /// <summary>
        /// Type and TypeInString test this value against zero.
        /// </summary>
        [DataMember(Name = "contingent")]
        public int Contingent { get; set; }

        [DataMember(Name = "view")]
        public int View { get; set; }

        [DataMember(Name = "guests")]
        public int Guests { get; set; }

        [DataMember(Name = "bytes")]
        public long Bytes { get; set; }

        /// <summary>
        /// Bit field read by the Is* properties: bit 0 guest, bit 1 manager, bit 2 read-only, bit 3
        /// data room, bit 4 journal private. For example, Flag 5 (binary 101) marks a read-only
        /// guest box.
        /// </summary>
        [DataMember(Name = "flag")]
        public int Flag { get; set; }

        [DataMember(Name = "created")]
        public string Created { get; set; }

        [DataMember(Name = "permission")]
        public BoxPermission BoxPermission { get; set; }

        [DataMember(Name = "autoDelete")]
        public string AutoDelete { get; set; }

        /// <summary>
        /// Check if user is offline
        /// </summary>
        [DataMember(Name = "isOffline")]
        public bool IsOffline { get; set; }

        /// <summary>
        /// Check if user is owner
        /// </summary>
        public bool IsOwner
        {
            // Ownership is not stored; it is the inverse of bit 0, so Flag 0 means owner and Flag
            // 1 means guest.
            get
            {
                return !IsGuest;
            }
        }

        /// <summary>
        /// Check if user is guest
        /// </summary>
        public bool IsGuest
        {
            get
            {
                // Only bit 0 is masked, so Flag 6 (binary 110) is still not a guest.
                if ((Flag & (1 << 0)) == (1 << 0))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Check if user is manager
        /// </summary>
        public bool IsManager
        {
            get
            {

                // Bit 1 (value 2) is independent of bit 0, so Flag 3 reports both guest and
                // manager.
                if ((Flag & (1 << 1)) == (1 << 1))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Check if box is read only
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                // Bit 2, value 4; for example, Flag 4 is a read-only box owned by the user.
                if ((Flag & (1 << 2)) == (1 << 2))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Check if box has data room enabled
        /// </summary>
        public bool IsDataRoomEnabled
        {
            get
            {
                // Bit 3, value 8; for example, Flag 9 is a guest box with data room.
                if ((Flag & (1 << 3)) == (1 << 3))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Check if box has journal private
        /// </summary>
        public bool IsJournalPrivate
        {
            get
            {
                // Bit 4, value 16.
                if ((Flag & (1 << 4)) == (1 << 4))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Get box type
        /// </summary>
        public DRABEVEX.Services.Core.Objects.Enums.BoxType Type
        {
            get
            {
                // Combines Contingent with bit 0 of Flag. Contingent 10 with Flag 1 gives
                // Blue_Guest, and Contingent 10 with Flag 0 gives Blue_Owner. Contingent 0 with
                // Flag 1 gives Green_Guest, and Contingent 0 with Flag 0 reaches the else branch,
                // Green_Owner.
                if (Contingent > 0 && IsOwner == false)
                {
                    return DRABEVEX.Services.Core.Objects.Enums.BoxType.Blue_Guest;
                }
                if (Contingent > 0 && IsOwner == true)
                {
                    return DRABEVEX.Services.Core.Objects.Enums.BoxType.Blue_Owner;
                }
                if (Contingent == 0 && IsOwner == false)
                {
                    return DRABEVEX.Services.Core.Objects.Enums.BoxType.Green_Guest;
                }
                else
                {
                    return DRABEVEX.Services.Core.Objects.Enums.BoxType.Green_Owner;
                }
            }
        }

        /// <summary>
        /// Get box type in string
        /// </summary>
        public string TypeInString
        {
            get
            {
                // Display-text counterpart of Type for a positive or zero Contingent; for example,
                // Contingent 0 with Flag 0 returns "Green owner".
                if (Contingent > 0 && IsOwner == true)
                {
                    return "Blue owner";
                }
                if (Contingent > 0 && IsOwner == false)
                {
                    return "Blue guest";
                }
                if (Contingent == 0 && IsOwner == true)
                {
                    return "Green owner";
                }
                return "Green guest";
            }
        }

        public int CompareTo(PrivacyBoxSummary other)
        {
            // Uses the culture-sensitive string comparison; if either Name is null, the pair
            // compares as equal (0).
            if (this.Name != null && other.Name != null)
            {
                return this.Name.CompareTo(other.Name);
            }
            return 0;
        }

        public virtual PrivacyBoxSummary Clone()
        {
            // MemberwiseClone copies fields only, so the clone shares the same BoxPermission
            // object as the original.
            return (PrivacyBoxSummary)MemberwiseClone();
        }

    }

    /// <summary>
    /// Rights flags read from the "permission" key by both PrivacyBoxSummary and BoxContentDTO.
    /// </summary>
    [DataContract]
    public class BoxPermission
    {
        [DataMember(Name = "fileR")]
        public bool CanReadFile { get; set; }

        [DataMember(Name = "fileW")]
        public bool CanWriteFile { get; set; }

        [DataMember(Name = "fileD")]
        public bool CanDeleteFile { get; set; }

        [DataMember(Name = "chatRW")]
        public bool CanReadWriteChat { get; set; }

        [DataMember(Name = "userR")]
        public bool CanViewMember { get; set; }

        [DataMember(Name = "journalR")]
        public bool CanViewJournal { get; set; }
    }

    /// <summary>
    /// Full view of one box: its identity, its Config, a member list, a single "user" entry, its
    /// permissions and the root of its folder tree.
    /// </summary>
    [DataContract]
    public class BoxContentDTO
    {
        #region Properties

        /// <summary>
        /// Box Id
        /// </summary>
        [DataMember(Name = "id")]
        public string BoxId { get; set; }

        [DataMember(Name = "name")]
        public string BoxName { get; set; }

        /// <summary>
        /// Author Id 
        /// </summary>
        [DataMember(Name = "owner")]
        public string Author { get; set; }

        [DataMember(Name = "dr")]
        public bool IsDataRoomEnabled { get; set; }

        [DataMember(Name = "ro")]
        public bool IsReadOnly { get; set; }

        [DataMember(Name = "config")]
        public Config Config { get; set; }

        [DataMember(Name = "members")]
        public List<DRABEVEX.Services.Core.Objects.BoxUserInfoDto> Members { get; set; }

        [DataMember(Name = "user")]
        public DRABEVEX.Services.Core.Objects.BoxUserInfoDto User { get; set; }

        /// <summary>
        /// Entry point of the folder tree; each BoxFolderDto below it nests further through
        /// Folders.
        /// </summary>
        [DataMember(Name = "root")]
        public BoxFolderDto root { get; set; }
        /// <summary>
        /// Box permission
        /// </summary>
        [DataMember(Name = "permission")]
        public BoxPermission BoxPermission { get; set; }

        #endregion
    }

    /// <summary>
    /// One folder node. Serialized keys cover the tree, files and notes, while the plain properties
    /// below are local values the serializer ignores.
    /// </summary>
    [DataContract]
    public class BoxFolderDto
    {
        #region Properties

        /// <summary>
        /// Unlike Files and Notes, this auto-property is null when "folders" is absent.
        /// </summary>
        [DataMember(Name = "folders")]
        public List<BoxFolderDto> Folders
        {
            get;
            set;
        }
        [DataMember(Name = "boxId")]
        public string BoxId { get; set; }
        /// <summary>
        /// Node Id == Folder Id
        /// </summary>
        [DataMember(Name = "nodeId")]
        public string NodeId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "creator")]
        public string Author { get; set; }

        [DataMember(Name = "own")]
        public bool IsOwner { get; set; }

        /// <summary>
        /// Only this string comes from "ts", so a deserialized folder keeps CreationDate at 0 until
        /// code sets it.
        /// </summary>
        [DataMember(Name = "ts")]
        public string Created { get; set; }

        public string FolderName { get; set; }

        public string Description { get; set; }

        public string AuthorId { get; set; }

        public string ParentId { get; set; }

        public long CreationDate { get; set; }

        public string Size { get; set; } //bytes

        public bool HasRead { get; set; }

        public bool IsFolder { get; set; }

        private List<DRABEVEX.Services.Core.Objects.BoxFolder> _subFolders;

        /// <summary>
        /// This is not a DataMember, so it is filled only in code; the getter supplies an empty
        /// list on first read.
        /// </summary>
        public List<DRABEVEX.Services.Core.Objects.BoxFolder> SubFolders
        {
            get
            {
                if (_subFolders == null)
                {
                    _subFolders = new List<DRABEVEX.Services.Core.Objects.BoxFolder>();
                }
                return _subFolders;
            }
            set
            {
                _subFolders = value;
            }
        }

        /// <summary>
        /// The data member is the private field itself, so the serializer reads and writes _files
        /// directly and bypasses the Files getter.
        /// </summary>
        [DataMember(Name = "files")]
        private List<BoxFileDto> _files;

        public List<BoxFileDto> Files
        {
            // Lazy creation covers JSON without a "files" key, because the serializer leaves
            // _files null.
            get
            {
                if (_files == null)
                {
                    _files = new List<BoxFileDto>();
                }
                return _files;
            }
            set
            {
                _files = value;
            }
        }


        /// <summary>
        /// Bound at field level, the same way as _files.
        /// </summary>
        [DataMember(Name = "notes")]
        private List<BoxFileDto> _notes;

        public List<BoxFileDto> Notes
        {
            get
            {
                if (_notes == null)
                {
                    _notes = new List<BoxFileDto>();
                }
                return _notes;
            }
            set
            {
                _notes = value;
            }
        }

        public string CreateDateFormatted
        {
            get
            {
                // Treats CreationDate as milliseconds after the Unix epoch in UTC and converts the
                // result to the local zone. It then joins the en-US "d" pattern (month/day/year
                // without leading zeros), two spaces and a 24-hour HH:mm. For example, 3600000 is
                // one hour after the epoch.
                var dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                var sdt = dateTime.AddMilliseconds(CreationDate).ToLocalTime();
                var newciDate = new System.Globalization.CultureInfo("en-US");
                return sdt.ToString("d", newciDate) + "  " + sdt.ToString("HH:mm");
            }
        }

        public int NotificationCount
        {
            get; set;
        }

        #endregion



        public BoxFolderDto Clone()
        {
            // Shallow copy: the clone shares every list object already created, so adding to one
            // list shows in both.
            return (BoxFolderDto)MemberwiseClone();
        }

    }

    /// <summary>
    /// One file or note in a folder; IsNote, which is set only in code, switches Extension to a
    /// fixed label.
    /// </summary>
    [DataContract]
    public class BoxFileDto
    {
        #region Properties

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "creator")]
        public string Author { get; set; }

        [DataMember(Name = "desc")]
        public string Description { get; set; }

        [DataMember(Name = "parentId")]
        public string ParentId { get; set; }

        /// <summary>
        /// Box Id
        /// </summary>
        [DataMember(Name = "boxId")]
        public string BoxId { get; set; }

        [DataMember(Name = "ts")]
        public long CreationDate { get; set; }

        /// <summary>
        /// CreateDateFormatted uses this second timestamp only when Name is null.
        /// </summary>
        [DataMember(Name = "created")]
        public long Created { get; set; }

        [DataMember(Name = "size")]
        public string Size { get; set; } //bytes

        [DataMember(Name = "nodeId")]
        public string NodeId { get; set; }

        [DataMember(Name = "content")]
        public string NoteText { get; set; }

        /// <summary>
        /// This is not serialized, so a deserialized note reads as a file until code sets it.
        /// </summary>
        public bool IsNote { get; set; }

        [DataMember(Name = "own")]
        public bool IsOwner { get; set; }

        [DataMember(Name = "drStat")]
        public DRABEVEX.Services.Core.Objects.DRFileStatus drStat { get; set; }

        /// <summary>
        /// Reading this when drStat is null stores a new default DRFileStatus, so a later
        /// serialization writes that object under "drStat" instead of null.
        /// </summary>
        public DRABEVEX.Services.Core.Objects.DRFileStatus DataRoomStatus
        {
            get
            {
                if (drStat == null)
                {
                    drStat = new DRABEVEX.Services.Core.Objects.DRFileStatus();
                }
                return drStat;
            }
            set
            {
                drStat = value;
            }
        }

        [DataMember(Name = "lock")]
        public BoxFileLock FileLock { get; set; }

        public bool HasRead { get; set; }

        public string FileKey { get; set; }

        public string Iv { get; set; }

        public int AccessedCount { get; set; }

        public string Extension
        {
            get
            {
                // The checks run in order. A null Name gives "", and a note gives "Box Note"
                // whatever its name. A name without a dot gives "", otherwise the text after the
                // last dot is returned: "report.tar.gz" yields "gz" and "notes." yields "".
                if (Name == null)
                {
                    return "";
                }
                else if (IsNote)
                {
                    return "Box Note";
                }
                else if (this.Name.LastIndexOf('.') == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return this.Name.Substring(this.Name.LastIndexOf('.') + 1);
                }
            }
        }

        public string LengthFormatted
        {
            get
            {
                // Size is a byte count held as text; null or empty gives "0B" with no space, while
                // other results get a space before the unit.
                if (string.IsNullOrEmpty(Size))
                {
                    return "0B";
                }
                string[] unit = { "B", "KB", "MB", "GB" };
                // double.Parse uses the current culture and throws FormatException on non-numeric
                // text.
                double d = double.Parse(Size);
                var i = 0;
                // Divides by 1024 while the value is at least 1024 and a larger unit remains,
                // stopping at GB. For example, "1536" gives 1.5 KB and "5000000000" gives 4.66 GB,
                // and anything larger stays in GB.
                for (; d >= 1024 && i + 1 < unit.Length; ++i) d /= 1024;
                // The 0.## format drops trailing zeros, so "2048" prints as "2 KB".
                return string.Format("{0:0.##} {1}", d, unit[i]);
            }
        }

        public string CreateDateFormatted
        {
            get
            {
                var dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                System.DateTime sdt;
                // A named entry uses CreationDate ("ts") and a nameless one uses Created
                // ("created"); both count milliseconds after the Unix epoch in UTC.
                if (Name != null)
                {
                    sdt = dateTime.AddMilliseconds(CreationDate).ToLocalTime();
                }
                else
                {
                    sdt = dateTime.AddMilliseconds(Created).ToLocalTime();
                }

                var newciDate = new System.Globalization.CultureInfo("en-US");
                // The day comes first here (dd/MM/yyyy), unlike the month-first short date in
                // BoxFolderDto.CreateDateFormatted.
                return sdt.ToString("dd/MM/yyyy", newciDate) + "  " + sdt.ToString("HH:mm");
            }
        }

        public bool HasNotification { get; set; }

        public int NotificationCount { get; set; }
        #endregion



    }

    /// <summary>
    /// Lock record nested under a file's "lock" key; FileLock stays null when that key is absent.
    /// </summary>
    [DataContract]
    public class BoxFileLock
    {
        [DataMember(Name = "author")]
        public string Author { get; set; }

        [DataMember(Name = "self")]
        public bool Self { get; set; }

        [DataMember(Name = "ts")]
        public string TimeStamp { get; set; }

        [DataMember(Name = "uid")]
        public string UserId { get; set; }
    }
    /// <summary>
    /// Created is read from a numeric "ts", whereas BoxFileLock and BoxFolderDto read "ts" as a
    /// string.
    /// </summary>
    [DataContract]
    public class ChatDto
    {
        [DataMember(Name = "author")]
        public string Author { get; set; }

        [DataMember(Name = "authorId")]
        public string AuthorID { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "ts")]
        public long Created { get; set; }
    }
    /// <summary>
    /// Members with a bare DataMember use the property name, as spelled, as the JSON key, so
    /// renaming one such as downloadThreshhold changes the wire format.
    /// </summary>
    [DataContract]
    public class Config
    {
        [DataMember(Name = "contingent")]
        public int Contingent { get; set; }
        [DataMember(Name = "joinCode")]
        public string Passcode { get; set; }
        [DataMember(Name = "key")]
        public string Key { get; set; }
        [DataMember(Name = "drable")]
        public bool DataRoomUpgrage { get; set; }
        /// <summary>
        /// An int under the same "members" key that holds a member list one level up in
        /// BoxContentDTO.
        /// </summary>
        [DataMember(Name = "members")]
        public int Members { get; set; }
        [DataMember]
        public int downloadThreshhold { get; set; }
        [DataMember]
        public int timeThreshhold { get; set; }
        [DataMember]
        public bool dataRoom { get; set; }
        [DataMember]
        public bool journalPriv { get; set; }
        [DataMember(Name = "readonly")]
        public bool ReadOnly { get; set; }
        [DataMember]
        public bool alarmEnabled { get; set; }
        [DataMember]
        public bool manager { get; set; }
        [DataMember]
        public bool journaled { get; set; }
        [DataMember]
        public bool upgradeable { get; set; }
        /// <summary>
        /// Nested objects stay null when their keys are missing.
        /// </summary>
        [DataMember]
        public AutoDeletionConfig autoDeletionConfig { get; set; }
        [DataMember]
        public DrConfig drConfig { get; set; }
    }
    /// <summary>
    /// Nested under Config.drConfig, with each key taken from the property name.
    /// </summary>
    [DataContract]
    public class DrConfig
    {
        [DataMember]
        public bool alertOn { get; set; }
        [DataMember]
        public int downloads { get; set; }
        [DataMember]
        public int mins { get; set; }
        [DataMember]
        public bool ctaOn { get; set; }
        [DataMember]
        public int ctaVersion { get; set; }
        [DataMember]
        public string ctaText { get; set; }
        [DataMember]
        public object excludeJournalOps { get; set; }
        [DataMember]
        public Extentions extentions { get; set; }
    }

    [DataContract]
    public class Extentions
    {
        [DataMember]
        public bool otaOn { get; set; }
        [DataMember]
        public bool ermOn { get; set; }
        [DataMember]
        public bool archiveOn { get; set; }
    }

    /// <summary>
    /// Both settings are read as strings; PrivacyBoxSummary has its own separate "autoDelete"
    /// string.
    /// </summary>
    [DataContract]
    public class AutoDeletionConfig
    {
        [DataMember]
        public string autoDelete { get; set; }
        [DataMember]
        public string warnBeforeDelete { get; set; }

    }
}
