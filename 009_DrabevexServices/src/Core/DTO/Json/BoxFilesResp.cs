using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	[DataContract]
	public class BoxFilesResp
	{
		/// <summary>
		/// Unlike the note and delete responses, S here is a list of strings, not booleans.
		/// </summary>
		[DataMember]
		public List<string> S { get; set;  }

		/// <summary>
		/// Options
		/// </summary>
		[DataMember(Name = "O")]		
		public List<BoxFilesRespOption> Options { get; set; }

		/// <summary>
		/// Infos
		/// </summary>
		[DataMember(Name = "I")]		
		public List<BoxFilesRespInfo> Infos { get; set; }
    }

	/// <summary>
	/// Option
	/// </summary>
	[DataContract]
    public class BoxFilesRespOption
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
		[DataMember]
		public PBoxFilesResp P { get; set; }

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
	/// Info
	/// </summary>
	[DataContract]
	public class BoxFilesRespInfo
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

	/// <summary>
	/// P
	/// </summary>
	[DataContract]
	public class PBoxFilesResp
	{
		/// <summary>
		/// Property names are the JSON keys, so their lowercase spelling must stay as is.
		/// </summary>
		[DataMember]
		public int accessed { get; set; }
		[DataMember]
		public string id { get; set; }
		[DataMember]
		public string desc { get; set; }
		[DataMember]
		public string nick { get; set; }
		[DataMember]
		public string name { get; set; }
		/// <summary>
		/// Length arrives as a string, so numeric use needs parsing.
		/// </summary>
		[DataMember]
		public string length { get; set; }
		[DataMember]
		public bool own { get; set; }
		[DataMember]
		public string createDate { get; set; }
		[DataMember]
		public bool note { get; set; }
		[DataMember]
		public List<BoxFilesRespFileColl> files { get; set; }
		[DataMember]
		public string permAccess { get; set; }
		[DataMember]
		public string accessToken { get; set; }
		[DataMember]
		public int remainAccess { get; set; }
		[DataMember]
		public int fileCount { get; set; }
		[DataMember]
		public bool showInPortal { get; set; }
		/// <summary>
		/// Log entries stay untyped objects, so their shape is not checked during deserialization.
		/// </summary>
		[DataMember]
		public List<object> logs { get; set; }
	}
}
