using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Same F/I request shape as the other box requests.
	/// </summary>
	[DataContract]
	public class DeleteBoxItemJsonReq
	{
		/// <summary>
		/// Request Factory
		/// </summary>
		[DataMember(Name = "F")]
		public string RequestFactory { get; set; }

		/// <summary>
		/// Info
		/// </summary>
		[DataMember(Name="I")]
		public List<DeleteBoxItemInfo> I { get; set; }
	}

	/// <summary>
	/// Info
	/// </summary>
	[DataContract]
	public class DeleteBoxItemInfo
	{
		/// <summary>
		/// O
		/// </summary>
		[DataMember]
		public string O { get; set; }

		/// <summary>
		/// P
		/// </summary>
		/// <value>The p.</value>
		[DataMember]
		public List<object> P { get; set; }

	}

}
