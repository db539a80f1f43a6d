using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	[DataContract]
	public class DeleteBoxItemJsonResp
	{
		[DataMember]
		public List<bool> S { get; set;  }

		/// <summary>
		/// I
		/// </summary>
		/// <value>The i.</value>
		[DataMember]
        public List<string> I { get; set;  }
	}
}
