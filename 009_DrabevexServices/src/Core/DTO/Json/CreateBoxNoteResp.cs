using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// The S success flags are booleans here; they are not tied to Options by index in the shown
	/// code.
	/// </summary>
	[DataContract]
	public class CreateBoxNoteResp
	{
		[DataMember]
		public List<bool> S { get; set;  }

		/// <summary>
		/// Options
		/// </summary>
		[DataMember(Name = "O")]		
		public List<CreateBoxNoteRespOption> Options { get; set; }

		/// <summary>
		/// Infos
		/// </summary>
		[DataMember(Name = "I")]		
		public List<CreateBoxNoteRespInfo> Infos { get; set; }
	}

	/// <summary>
	/// Option
	/// </summary>
	[DataContract]
	public class CreateBoxNoteRespOption
	{
		/// <summary>
		/// T
		/// </summary>
		[DataMember]
		public string T { get; set; }

		/// <summary>
		/// P
		/// </summary>
		/// <value>The p.</value>
		[DataMember(Name = "P")]
		public BoxNoteRespProperties Properties { get; set; }

		/// <summary>
		/// R
		/// </summary>
		[DataMember]
		public string R { get; set; }

		/// <summary>
		/// Y
		/// </summary>
		[DataMember]
		public int Y { get; set; }
	}

	/// <summary>
	/// P
	/// </summary>
	[DataContract]
	public class BoxNoteRespProperties
	{

		/// <summary>
		/// BoxId
		/// </summary>
		[DataMember]
		public string boxId { get; set; }

		/// <summary>
		/// accessed
		/// </summary>
		[DataMember]
		public int accessed { get; set; }

		/// <summary>
		/// ID
		/// </summary>
		[DataMember]
		public string id { get; set; }

		/// <summary>
		/// Note text
		/// </summary>
		[DataMember]
		public string noteText { get; set; }

		/// <summary>
		/// parentNoteId
		/// </summary>
		[DataMember]
		public string parentNoteId { get; set; }

		/// <summary>
		/// Length
		/// </summary>
		[DataMember]
		public string length { get; set; }

		/// <summary>
		/// Name
		/// </summary>
		[DataMember]
		public string name { get; set; }

		/// <summary>
		/// Own
		/// </summary>
		[DataMember]
		public bool own { get; set; }

		/// <summary>
		/// Create Date
		/// </summary>
		[DataMember]
		public string createDate { get; set; }

		/// <summary>
		/// Note
		/// </summary>
		[DataMember]
		public bool note { get; set; }
	}

	/// <summary>
	/// Info
	/// </summary>
	[DataContract]
	public class CreateBoxNoteRespInfo
	{
		/// <summary>
		/// T
		/// </summary>
		[DataMember]
		public string T { get; set; }

		/// <summary>
		/// R
		/// </summary>
		[DataMember]
		public string R { get; set; }

		/// <summary>
		/// Y
		/// </summary>
		[DataMember]
		public int Y { get; set; }
	}
}
