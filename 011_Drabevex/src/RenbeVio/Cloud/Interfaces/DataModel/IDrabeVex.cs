/*
 * Declares the WCF service contract the updater calls and the data contracts it exchanges. Each
 * operation returns an UpdateResult status and delivers its payload through an out parameter.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RenbeVio.Cloud.Interfaces.DataModel
{
    [ServiceContract(Namespace = "http://renbevio.se/Cloud/DrabeVex")]
    internal interface IDrabeVex
    {
        [OperationContract]
        UpdateResult GetServiceVersion(out int version);

        /// <summary>
        /// The version goes out as a System.Version, while UpdateFileInfo.Version comes back as a
        /// long. The tenant is optional and defaults to null.
        /// </summary>
        [OperationContract]
        UpdateResult GetLatestUpdateFileInfo(out UpdateFileInfo updateFileInfo, int fileType, Version version, string? tenant = null);
    }

    [DataContract]
    internal class UpdateResult
    {
        [DataMember]
        public required bool ResultSuccessful { get; set; }
        [DataMember]
        public required string Message { get; set; }

        /// <summary>
        /// A result made this way starts as a failure with an empty message, which also satisfies
        /// the required members.
        /// </summary>
        public UpdateResult()
        {
            ResultSuccessful = false;
            Message = string.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then overwrites both values with the
        /// given ones.
        /// </summary>
        public UpdateResult(bool successful, string message)
            : this()
        {
            ResultSuccessful = successful;
            Message = message;
        }
    }

    [DataContract]
    internal class UpdateFileInfo
    {
        [DataMember]
        public required string FileName { get; set; }
        [DataMember]
        public int FileType { get; set; }
        [DataMember]
        public long FileSize { get; set; }
        /// <summary>
        /// Carries the file's SHA-256 as a string rather than as raw bytes.
        /// </summary>
        [DataMember]
        public required string SHA256 { get; set; }
        [DataMember]
        public bool IsPublished { get; set; }
        [DataMember]
        public long Version { get; set; }
        [DataMember]
        public DateTime FileTimeStamp { get; set; }
        [DataMember]
        public required string DisplayName { get; set; }
        [DataMember]
        public required string DownloadUrl { get; set; }
    }
}
