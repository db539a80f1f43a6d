using System;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Daat room journal request.
	/// </summary>
	[DataContract]
	public class  DataRoomJournalReq
	{
		/// <summary>
		/// Offset and Size page the journal: offset 40 with size 20 asks for entries 41 to 60.
		/// </summary>
		[DataMember(Name = "filter")]
		public Filter Filter { get; set; }
		[DataMember(Name = "offset")]
		public int Offset { get; set; }
		[DataMember(Name = "size")]
		public int Size { get; set; }
		[DataMember(Name = "boxId")]
		public string BoxId { get; set; }
		[DataMember(Name = "sortingColumn")]
		public string SortingColumn { get; set; }
		[DataMember(Name = "isAscending")]
		public Boolean IsAscending { get; set; }

	}
	/// <summary>
	/// A null Filter is still serialized as a "filter" key with a null value.
	/// </summary>
	[DataContract]
	public class Filter
	{
		[DataMember(Name = "type")]
		public string Type { get; set; }
		[DataMember(Name = "op")]
		public string Op { get; set; }

		[DataMember(Name = "actorId")]
		public string ActorId { get; set; }

		/// <summary>
		/// Dates are long values; StartDate and EndDate stay 0 when unset.
		/// </summary>
		[DataMember(Name = "startDate")]
		public long StartDate { get; set; }


		[DataMember(Name = "endDate")]
		public long EndDate { get; set; }
	}
}
