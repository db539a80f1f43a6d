/*
 * Box membership data in several wire shapes. BoxUserInfoDto and UserAccesses describe one user's
 * access, with derived owner, manager and guest checks. BoxUserDto is an account record with a
 * copy constructor, and BoxAccessUserDto bundles the current user with all users of a box. The two
 * guest checks read Flag differently.
 */
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Objects.Enums;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.Objects
{
    [DataContract]
    public class BoxUserInfoDto
    {
        /// <summary>
        /// Lowercase keys such as "uid" and "name" are the JSON names; the C# property names differ
        /// from them.
        /// </summary>
        [DataMember(Name = "uid")]
        public string UID { get; set; }

        [DataMember(Name = "name")]
        public string UserName { get; set; }

        [DataMember(Name = "flag")]
        public int Flag { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "firstAccess")]
        public string FirstAccess { get; set; }

        [DataMember(Name = "lastAccess")]
        public string LastAccess { get; set; }

        [DataMember(Name = "permission")]
        public BoxPermission BoxPermission { get; set; }

        /// <summary>
        /// Copies field by field into a new instance; BoxPermission is assigned directly.
        /// </summary>
        public BoxUserInfoDto(BoxUserInfoDto dto)
        {
            UID = dto.UID;
            UserName = dto.UserName;
            Flag = dto.Flag;
            Status = dto.Status;
            FirstAccess = dto.FirstAccess;
            LastAccess = dto.LastAccess;
            BoxPermission = dto.BoxPermission;
        }

        public bool IsGuest
        {
            get {

                // Owners and managers are never guests. This step also reads Status, so a null
                // Status throws before Flag is checked.
                if (isOwner || IsManager)
                    return false;

                // Flag as binary text. Values below 4 have fewer than three digits and count as
                // not guest.
                string s = System.Convert.ToString(Flag, 2);
                if (s.Length < 3)
                    return false; // Invalid Flag Found


                // Pads three digits to four, so the first two digits are the top bits of a 4-bit
                // value. For example, 6 → "110" → "0110" → "01" is not a guest, while 13 → "1101"
                // → "11" → 3 is a guest. Wider values use their own leading digits, so 24 →
                // "11000" is a guest.
                if (s.Length == 3)
                    s = s.Insert(0, "0");

                s = s.Substring(0, 2);
                s = System.Convert.ToInt32(s, 2).ToString();
                return s.Equals("3");
            }
        }

        public bool isOwner
        {
            get
            {
                // Case-insensitive match against the enum member's name; a null Status throws
                // NullReferenceException.
                return this.Status.Equals(Enums.Status.OWNER.ToString(), System.StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsManager
        {
            get
            {
                return this.Status.Equals(Enums.Status.Manager.ToString(), System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    [DataContract]
    public class BoxUserDto
    {
        [DataMember]
        public string accountStatus { get; set; }
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public bool joined { get; set; }
        [DataMember]
        public bool manageable { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public bool readable { get; set; }
        [DataMember]
        public string registrationToken { get; set; }
        [DataMember]
        public string userType { get; set; }
        [DataMember]
        public string uuid { get; set; }
        [DataMember]
        public bool writeable { get; set; }
        [DataMember(Name = "permission")]
        public BoxPermission BoxPermission { get; set; }
        public BoxUserDto() { }

        /// <summary>
        /// Copies the account fields one by one into a new object.
        /// </summary>
        public BoxUserDto(BoxUserDto box)
        {
            accountStatus = box.accountStatus;
            id = box.id;
            joined = box.joined;
            manageable = box.manageable;
            name = box.name;
            readable = box.readable;
            registrationToken = box.registrationToken;
            userType = box.userType;
            uuid = box.uuid;
            writeable = box.writeable;
        }
    }

    [DataContract]
    public class BoxAccessUserDto
    {
        [DataMember(Name = "currentUser")]
        public BoxUserInfoDto CurrentUser { get; set; }

        /// <summary>
        /// The JSON key "users" fills Accesses, and "currentUser" fills CurrentUser.
        /// </summary>
        [DataMember(Name = "users")]
        public List<BoxUserInfoDto> Accesses { get; set; }

        [DataMember]
        public string manageable { get; set; }
        [DataMember]
        public string ownerId { get; set; }
    }

    [DataContract]
    public class UserAccesses
    {
        [DataMember]
        public string firstAccess { get;set;}
        [DataMember]
        public string id { get; set; }           
        [DataMember]
        public string lastAccess { get; set; }
        [DataMember]
        public bool manageable { get; set; }
        [DataMember]
        public string me { get; set; }
        [DataMember(Name = "flag")]
        public int Flag { get; set; }
        [DataMember(Name = "name")]
        public string nick { get; set; }
        [DataMember]
        public bool readable { get; set; }
        [DataMember]
        public string uid { get; set; }
        [DataMember]
        public bool writeable { get; set; }
        [DataMember]
        public string status { get; set; }

        /// <summary>
        /// CanUpgrade and isOwner have no DataMember, so they are never read from or written to the
        /// payload.
        /// </summary>
        public bool CanUpgrade { get; set; }
        public bool isOwner { get; set; }
        public bool IsGuest
        {
            // Bitmask test: true only when every bit of Permission.Guest is set in Flag, whatever
            // the other bits are.
            get { return ((this.Flag & (int)Permission.Guest) == (int)Permission.Guest); }
        }

        public bool IsManager
        {
            // The static string.Equals returns false for a null status instead of throwing.
            get { return string.Equals(this.status, "MANAGER", System.StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>
    /// Has no access modifier, so the class is internal to its assembly.
    /// </summary>
    [DataContract]
    class BoxUpdateAccessRights
    {
        [DataMember]
        public bool flag { get; set; }
        [DataMember]
        public string itemId { get; set; }
    }
}
