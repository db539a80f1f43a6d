using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using DRABEVEX.Services.Core.DTO.Json;
using Newtonsoft.Json.Linq;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Info
	/// </summary>
	[DataContract]
	public class BoxInfo
	{
		/// <summary>
		/// O
		/// </summary>
		[DataMember]
		public string O { get; set; }

		/// <summary>
		/// P
		/// </summary>
		/// <value>The p collection.</value>
		[DataMember(Name="P")]
		public List<string> PCollection { get; set; }
	}
    
}
