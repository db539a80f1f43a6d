namespace DRABEVEX.Services.Core.DTO.Rest
{
	#region using directives
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	#endregion

	#region Json
	#region Response
	/// <summary>
	/// Unread items response
	/// </summary>
	[DataContract]
	public class UnreadDTOResp
	{
		/// <summary>
		/// The Name values match the property names, so renaming a property does not change the
		/// wire keys.
		/// </summary>
		[DataMember(Name = "statusCode")]
		public int statusCode { get; set; }

		[DataMember(Name = "statusMessage")]
		public string statusMessage { get; set; }

		[DataMember(Name = "payload")]
		public List<UnreadItemDtoMessage> payload { get; set; }

	}
	/// <summary>
	/// The Name on Id keeps the JSON key lowercase "id" while the property is capitalized.
	/// </summary>
	[DataContract]
	public class UnreadItemDtoMessage
	{
		[DataMember(Name = "folder")]
		public string folder { get; set; }
		[DataMember(Name = "box")]
		public string box { get; set; }
		[DataMember(Name = "id")]
		public string Id { get; set; }
		[DataMember(Name = "type")]
		public string type { get; set; }
	}

	/// <summary>
	/// Internal, so only this assembly can build the mark-all payload.
	/// </summary>
	[DataContract]
	internal class MarkAllUnreadDto
	{
		[DataMember]
		public Boolean flag { get; set; }
		[DataMember]
		public string itemId { get; set; }
	}
	#endregion
	#endregion
}
