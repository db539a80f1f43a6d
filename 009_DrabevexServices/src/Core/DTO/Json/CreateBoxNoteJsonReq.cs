using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Same F/I request shape as BoxFilesJsonReq, without the R list.
	/// </summary>
	[DataContract]
	public class CreateBoxNoteJsonReq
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
		public List<CreateBoxNoteInfo> I { get; set; }
	}

	/// <summary>
	/// Info
	/// </summary>
	[DataContract]
	public class CreateBoxNoteInfo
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
		public List<string> P { get; set; }
	}
}
