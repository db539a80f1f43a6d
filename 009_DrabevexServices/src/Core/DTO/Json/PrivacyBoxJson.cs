/*
 * Data shapes for box and account JSON. The contract types map each member to a JSON key, and the
 * plain classes hold nested account settings. UserTypeInfo keeps one process-wide copy of the
 * user's type data in static properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Every member uses its property name as the JSON key, so renaming a property changes the wire
    /// format.
    /// </summary>
    [DataContract]
    public class PrivacyBoxJson2Resp 
	{
        [DataMember]
        public string boxKey { get; set; }
        [DataMember]
        public int contingent { get; set; }
        [DataMember]
        public string passcode { get; set; }
        [DataMember]
        public bool usePassCode { get; set; }
        [DataMember]
        public bool enableNotify { get; set; }
		
        [DataMember]
        public string id { get; set; }
		[DataMember]
        public string name { get; set; }
		[DataMember]
        public string desc { get; set; }
		[DataMember]
        public string author { get; set; }
		[DataMember]
        public string authorId { get; set; }
		[DataMember]
        public string created { get; set; }
		[DataMember]
        public string size { get; set; }
		
		[DataMember]
        public bool isOwner { get; set; }
		[DataMember]
        public bool notifyEnabled { get; set; }
		[DataMember]
        public int accessCount { get; set; }
		[DataMember]
        public BoxFolderJsonRespPayload root { get; set; }
		[DataMember]
        public bool showOnPortal { get; set; }
        [DataMember]
        public string passCode { get; set; }
	}

    /// <summary>
    /// The short keys "F" and "I" are the serialized names, so the C# property names can change
    /// without affecting the payload.
    /// </summary>
    [DataContract]
    public class UploadFileJsonReq
    {
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }
        [DataMember(Name = "I")]
        public List<BoxInfo> InfoCollection { get; set; }
    }

    [DataContract]
    public class UploadFileJsonResp
    {
        [DataMember]
        public string data { get; set; }
        [DataMember]
        public string id { get; set; } 
    }

    /// <summary>
    /// Sizes and limits are held as long, so values past the int range fit. This class and the next
    /// two carry no serialization attributes.
    /// </summary>
    public class Storage
    {

        public long own { get; set; }
        public long invited { get; set; }
        public long maxFileSize { get; set; }
            public long maxUserStorage { get; set; }
        public long accountUsed { get; set; }
        public bool isAccountCapped { get; set; }
        public long bookedAccountStorage { get; set; }

    }

    public class Features
    {

        public bool premiumTheme { get; set; }
        public bool erm { get; set; }
        public bool backup { get; set; }
        public bool antivirus { get; set; }
        public bool kpi { get; set; }
        public bool ssi { get; set; }
        public bool archive { get; set; }
        public bool poll { get; set; }
        public bool boxmail { get; set; }
        public bool drota { get; set; }
        public bool sms { get; set; }
        public bool theme { get; set; }
        public bool drauthclient { get; set; }
        public bool storagecap { get; set; }

    }

    /// <summary>
    /// Nests Storage and Features, so one object carries the whole account configuration tree.
    /// </summary>
    public class UserConfigJson
    {

        public string nick { get; set; }
        public long lastLogin { get; set; }
        public string userType { get; set; }
        public string csfrToken { get; set; }
        public string id { get; set; }
        public Storage storage { get; set; }
        public string notificationServerLoginUrl { get; set; }
        public bool webdavEnabled { get; set; }
        public Features features { get; set; }

    }

    /// <summary>
    /// Carries maxFileSize in addition to the three values that UserTypeInfo keeps statically.
    /// </summary>
    [DataContract]
    public class UserTypeRespJsonParam {
        [DataMember]
        public string clientToken {get;set;}
        [DataMember]
        public string userType {get;set;}
        [DataMember]
        public string nick {get;set;}
        [DataMember]
        public long maxFileSize { get; set; }
    }

    /// <summary>
    /// Static properties are shared by the whole process: there is one value for every caller and
    /// thread, and the latest assignment replaces the previous one. Nothing here resets them.
    /// </summary>
    public class UserTypeInfo
    {
        public static string clientToken { get; set; }
        public static string userType { get; set; }
        public static string nick { get; set; }
    }
}
