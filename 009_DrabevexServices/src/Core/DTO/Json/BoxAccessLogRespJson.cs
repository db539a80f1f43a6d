/*
 * Data-contract shapes for two responses. The first is an id and data string pair. The second
 * carries a list S of bools and a list O of options, and each option wraps one record holding
 * anom, nick, owner, created and lastAccess.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{

	[DataContract]
	public class DataroomResponseDto
	{
		/// <summary>
		/// Data of the Dataroom
		/// </summary>
		[DataMember]
		public string data { get; set; }
		/// <summary>
		/// id of Dataroom
		/// </summary>
		[DataMember]
		public string id { get; set; }
	}

	[DataContract]
	public class BoxAccessLogRespJson
	{
		/// <summary>
		/// Neither list is initialised, so each one is null when its key is missing from the JSON.
		/// </summary>
		[DataMember]
		public List<bool> S { get; set; }

		[DataMember]
		public List<BoxAccessLogRespJsonOption> O { get; set; }
	}

	[DataContract]
	public class BoxAccessLogRespJsonOption
	{
		[DataMember]
		public BoxAccessLogProperty P { get; set; }
	}	

	[DataContract]
	public class BoxAccessLogProperty
    {
		[DataMember]
		public bool anom { get; set; }
		[DataMember]
		public string nick { get; set; }
		[DataMember]
		public bool owner { get; set; }
		[DataMember]
		public string created { get; set; }
		[DataMember]
		public string lastAccess { get; set; }
	}
}
