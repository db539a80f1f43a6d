using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Daat room CTA message response.
	/// </summary>
	[DataContract]
	public class DataRoomCTAMessageResponse
	{
		/// <summary>
		/// Status is a string, not an int as in the export response.
		/// </summary>
		[DataMember(Name="status")]
		public string Status {get;set;}
		[DataMember (Name = "message")]
		public string Message { get; set; }
	}
}
