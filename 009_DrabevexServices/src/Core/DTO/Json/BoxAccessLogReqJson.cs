/*
 * Data-contract shape of a request that carries a string under JSON key "F" and an entry list
 * under "I". Each entry holds a string O and a string list P.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
	[DataContract]
	public class BoxAccessLogReqJson
	{
		/// <summary>
		/// Request Factory
		/// </summary>
		[DataMember(Name = "F")]
		public string RequestFactory { get; set; }

		private List<BoxAccessLogReqJsonInfo> _Info;

		[DataMember(Name = "I")]
		public List<BoxAccessLogReqJsonInfo> Info
		{
			// Creates the list on first read, so callers can Add entries without a null check.
			get
			{
				if (_Info == null)
				{
					_Info = new List<BoxAccessLogReqJsonInfo>();
				}
				return _Info;
			}
			set
			{
				_Info = value;
			}
		}
	}

	[DataContract]
	public class BoxAccessLogReqJsonInfo
	{
		[DataMember]
		public string O { get; set; }

		/// <summary>
		/// This list has no lazy getter, so it stays null unless it is assigned or present in the
		/// JSON.
		/// </summary>
		[DataMember]
		public List<string> P { get; set; }

	}
}
