using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// DisplayBoxNoteResp
	/// </summary>
	[DataContract]
	public class DisplayBoxNoteResp
	{
		/// <summary>
		/// S
		/// </summary>
		[DataMember]
		public List<bool> S { get; set;  }

		/// <summary>
		/// Options
		/// </summary>
		[DataMember(Name = "O")]		
		public List<DisplayBoxNoteRespOption> Options { get; set; }

		/// <summary>
		/// Infos
		/// </summary>
		[DataMember(Name = "I")]		
		public List<DisplayBoxNoteRespInfo> Infos { get; set; }
	}

	/// <summary>
	/// DisplayBoxNoteRespOption
	/// </summary>
	[DataContract]
	public class DisplayBoxNoteRespOption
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
		public DisplayBoxNoteRespProperties Properties { get; set; }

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
	/// DisplayBoxNoteRespProperties
	/// </summary>
	[DataContract]
	public class DisplayBoxNoteRespProperties
	{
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
		/// Name
		/// </summary>
		[DataMember]
		public string name { get; set; }

		/// <summary>
		/// Length
		/// </summary>
		[DataMember]
		public string length { get; set; }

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
	public class DisplayBoxNoteRespInfo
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
