using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// The Infos getter creates the list on first read, so callers can Add without a null check.
	/// </summary>
	[DataContract]
	public class DisplayNoteJsonReq  
	{

		/// <summary>
		/// Backing field, so a null assigned through the setter is replaced with an empty list on
		/// the next read.
		/// </summary>
		private List<DisplayNoteReqInfo> _Infos;

		/// <summary>
		/// Request Factory
		/// </summary>
		[DataMember(Name = "F")]
		public string RequestFactory { get; set; }

		/// <summary>
		/// Info
		/// </summary>
		[DataMember(Name="I")]
		public List<DisplayNoteReqInfo> Infos
		{
			// On serialization the getter runs, so an unset list is sent as [] rather than null.
			get {
				if (_Infos == null)
				{
					_Infos = new List<DisplayNoteReqInfo>();
				}
				return _Infos;
			}
			set { _Infos = value; }
		}			
	}

	/// <summary>
	/// DisplayNoteReqInfo
	/// </summary>
	[DataContract]
	public class DisplayNoteReqInfo
	{
		/// <summary>
		/// Lazy backing field, same pattern as _Infos.
		/// </summary>
		private List<string> _Properties;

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
		public List<string> Properties
		{
			// Reading Properties never returns null; an empty list appears instead.
			get {
				if(_Properties == null){
					_Properties = new List<string>();
				}
				return _Properties; 
			}
			set {
				_Properties = value;
			}
		}
	}
}
