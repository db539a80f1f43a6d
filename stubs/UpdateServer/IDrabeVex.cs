// Stand-in for the update service's side of the IDrabeVex SOAP contract. Written from the client's
// copy in 011_Drabevex/src/RenbeVio/Cloud/Interfaces/DataModel/IDrabeVex.cs (internal there), with the
// same names and wire namespaces; DataContractSerializer orders the members by name on both sides.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RenbeVio.Cloud.Interfaces.DataModel;

[ServiceContract(Namespace = "http://renbevio.se/Cloud/DrabeVex")]
public interface IDrabeVex
{
    [OperationContract]
    UpdateResult GetServiceVersion(out int version);

    [OperationContract]
    UpdateResult GetLatestUpdateFileInfo(out UpdateFileInfo? updateFileInfo, int fileType, Version version, string? tenant = null);
}

[DataContract]
public class UpdateResult
{
    [DataMember]
    public bool ResultSuccessful { get; set; }
    [DataMember]
    public string Message { get; set; } = string.Empty;
}

[DataContract]
public class UpdateFileInfo
{
    [DataMember]
    public string FileName { get; set; } = string.Empty;
    [DataMember]
    public int FileType { get; set; }
    [DataMember]
    public long FileSize { get; set; }
    [DataMember]
    public string SHA256 { get; set; } = string.Empty;
    [DataMember]
    public bool IsPublished { get; set; }
    /// <summary>16 bits per part: major&lt;&lt;48 | minor&lt;&lt;32 | build&lt;&lt;16 | revision.</summary>
    [DataMember]
    public long Version { get; set; }
    [DataMember]
    public DateTime FileTimeStamp { get; set; }
    [DataMember]
    public string DisplayName { get; set; } = string.Empty;
    [DataMember]
    public string DownloadUrl { get; set; } = string.Empty;
}
