using System.Runtime.Serialization;
namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Same token envelope as the move request, with a folder-creation payload.
	/// </summary>
	[DataContract]
	public class BoxFolderJsonReq
	{
		[DataMember]
		public string serverToken { get; set; }

		[DataMember]
		public string clientToken { get; set; }

		[DataMember]
		public string clientType { get; set; }

		[DataMember]
		public BoxFolderJsonReqPayload payload { get; set; }

	}

	[DataContract]
	public class BoxFolderJsonReqPayload
	{
		[DataMember]
		public string name { get; set; }

		[DataMember]
		public string parentId { get; set; }

		/// <summary>
		/// A missing size deserializes as 0, so 0 cannot tell "empty" from "not sent".
		/// </summary>
		[DataMember]
		public int size { get; set; }

		[DataMember]
		public bool folder { get; set; }

	}

}
