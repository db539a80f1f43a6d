using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Single-letter wire keys come from DataMember Name settings; the property names can change
    /// freely but the Name values cannot.
    /// </summary>
    [DataContract]
    public class BoxFilesJsonReq
    {
        /// <summary>
        /// Request Factory
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        #region Info
        /// <summary>
        /// Info
        /// </summary>
        [DataMember(Name = "I")]
        public List<BoxFilesInfo> I { get; set; }
        #endregion
    }

    /// <summary>
    /// Info
    /// </summary>
    [DataContract]
    public class BoxFilesInfo
    {
        /// <summary>
        /// O
        /// </summary>
        [DataMember]
        public string O { get; set; }

        /// <summary>
        /// P
        /// </summary>
        /// <value>The properties.</value>
        [DataMember]
        public List<string> P { get; set; }

        /// <summary>
        /// R
        /// </summary>
        [DataMember]
        public List<string> R { get; set; }
    }
}
