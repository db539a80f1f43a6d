using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Box settings sent and received as "P". Property names match the JSON keys exactly, including
    /// case.
    /// </summary>
    [DataContract]
    public class PrivacyBoxProperties
    {

        /// <summary>
        /// Client token ktory je v CreateBoxRequest a v responde sa parsuje do  
        /// model.ClientTokenForCreateAccessViewStep1 = result.Result.ClientToken; pre prvy a do
        /// model.ClientTokenForCreateAccessViewStep2 = result.Result.ClientToken; pre druhy. 
        /// </summary>
        [DataMember]
        public string accessToken { get; set; }

        /// <summary>
        /// Value-type members default to 0 or false when absent, so a missing key and a real 0 or
        /// false look the same.
        /// </summary>
        [DataMember]
        public int accessed { get; set; }

        [DataMember]
        public int fileCount { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string nick { get; set; }

        [DataMember]
        public bool own { get; set; }

        /// <summary>
        /// Int32; larger numbers in the JSON make deserialisation throw.
        /// </summary>
        [DataMember]
        public int permAccess { get; set; }

        [DataMember]
        public int remainAccess { get; set; }

        [DataMember]
        public bool showInPortal { get; set; }

        [DataMember]
        public string accessCode { get; set; }

        /// <summary>
        /// Paired with accessCode below.
        /// </summary>
        [DataMember]
        public bool useAccessCode { get; set; }
    }
}
