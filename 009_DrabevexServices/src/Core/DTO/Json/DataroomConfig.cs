using System;
using System.Runtime.Serialization;
namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Describes one rendered page: its size, MIME type and Base64 image data.
	/// </summary>
	[DataContract]
	public class DataRoomPageResp{

		[DataMember(Name="index")]
		public int Index {get;set;}
		
		[DataMember(Name="width")]
		public int Width {get;set;}
	
		[DataMember(Name="height")]
		public int Height {get;set;}

		[DataMember(Name="mimeType")]
		public string MimeType {get;set;}
		
		/// <summary>
		/// Base64 text is about 4/3 the byte size, e.g. a 300 KB page arrives as about 400 KB of
		/// text.
		/// </summary>
		[DataMember(Name="base64Data")]
		public string Base64Data {get;set;}
		
		[DataMember(Name="status")]
		public string Status {get;set;}
	}

	/// <summary>
	/// The C# names differ from the JSON keys, e.g. "downloads" maps to JournalDownloads.
	/// </summary>
	[DataContract]
	public class DataroomConfig{

		[DataMember(Name="alertOn")]
		public bool AlertOn {get;set;}

		/// <summary>
		/// Missing numeric keys deserialize as 0.
		/// </summary>
		[DataMember(Name="downloads")]
		public int JournalDownloads {get;set;}

		[DataMember(Name="mins")]
		public int JournalMins {get;set;}

		[DataMember(Name="journalPriv")]
		public bool JournalPrivate {get;set;}

		[DataMember(Name="ctaOn")]
		public bool CtaOn {get;set;}

		[DataMember(Name="ctaVersion")]
		public int CtaVersion {get;set;}

		[DataMember(Name="ctaText")]
		public string CtaText {get;set;}
	}
}
