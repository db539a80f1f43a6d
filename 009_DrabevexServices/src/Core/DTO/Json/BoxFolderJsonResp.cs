using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


using System.Runtime.Serialization.Json;

using Newtonsoft.Json.Linq;

namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// The JSON keys "data" and "id" map onto FolderName and ID, so the C# names differ from the
	/// wire names.
	/// </summary>
	[DataContract]
	public class BoxFolderJsonResp
	{
		[DataMember(Name = "data")]
		public string FolderName { get; set; }

		[DataMember(Name = "id")]
		public string ID { get; set; }
	}

	/// <summary>
	/// Same two keys as BoxFolderJsonResp, but the property names match the JSON directly.
	/// </summary>
	[DataContract]
	public class BoxFolderRenameJsonResp
	{
		[DataMember]
		public string data { get; set; }

		[DataMember]
		public string id { get; set; }
	}

	/// <summary>
	/// A folder node that nests child folders and files, so one response can describe a whole tree.
	/// </summary>
	[DataContract]
	public class BoxFolderJsonRespPayload
	{
		#region Properties
		[DataMember]
		public string id { get; set; }
		[DataMember]
		public string name { get; set; }
		[DataMember]
		public string desc { get; set; }
		[DataMember]
		public string author { get; set; }
		[DataMember]
		public string nodeId { get; set; }
		[DataMember]
		public string authorId { get; set; }
		[DataMember]
		public string parentId { get; set; }
		/// <summary>
		/// Created is a long number, while size is kept as a string.
		/// </summary>
		[DataMember]
		public long created { get; set; }
		[DataMember]
		public string size { get; set; }
		[DataMember]
		public bool isOwner { get; set; }
		[DataMember]
		public bool hasRead { get; set; }
		[DataMember]
		public bool folder { get; set; }

		#region not in json
		/// <summary>
		/// No DataMember attribute, so the serializer skips this and it only holds client-side
		/// state.
		/// </summary>
		public bool HasNotification { get; set; }

		public int NotificationCount { get; set; }
		#endregion

		/// <summary>
		/// Folders
		/// </summary>
		[DataMember]
		public List<BoxFolderJsonRespPayload> folders { get; set; }

		/// <summary>
		/// Files
		/// </summary>
		[DataMember]
        public List<BoxItemJsonRespPayload> files { get; set; }
		#endregion

		/// <summary>
		/// Clone this instance.
		/// </summary>
		public BoxFolderJsonRespPayload Clone(){
			// MemberwiseClone copies fields shallowly: the clone shares the same folders and files
			// lists, so changing a list through one instance shows in the other.
			return (BoxFolderJsonRespPayload) this.MemberwiseClone ();
		}
	}

    /// <summary>
    /// Box Item json response payload
    /// </summary>
    [DataContract]
    public class BoxItemJsonRespPayload
    {
        #region Properties
        /// <summary>
        /// Same fields as the folder payload, plus file-specific data such as path, key, iv and
        /// note text.
        /// </summary>
        [DataMember]
        public string id { get; set; }

        /// <summary>
        /// name
        /// </summary>
        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// desc
        /// </summary>
        [DataMember]
        public string desc { get; set; }

        /// <summary>
        /// author
        /// </summary>
        [DataMember]
        public string author { get; set; }

        /// <summary>
        /// authorId
        /// </summary>
        [DataMember]
        public string authorId { get; set; }

        /// <summary> 
        /// parentId
        /// </summary>
        [DataMember]
        public string parentId { get; set; }

        /// <summary>
        /// created
        /// </summary>
        [DataMember]
        public long created { get; set; }

        /// <summary>
        /// size
        /// </summary>
        [DataMember]
        public string size { get; set; }

        /// <summary>
        /// nodeId
        /// </summary>
        [DataMember]
        public string nodeId { get; set; }

        /// <summary>
        /// isOwner
        /// </summary>
        [DataMember]
        public bool isOwner { get; set; }

        /// <summary>
        /// hasRead
        /// </summary>
        [DataMember]
        public bool hasRead { get; set; }

		/// <summary>
		/// path
		/// </summary>
        [DataMember]
        public string path { get; set; }

		/// <summary>
		/// fileKey
		/// </summary>
        [DataMember]
        public string fileKey { get; set; }

		/// <summary>
		/// iv
		/// </summary>
        [DataMember]
        public string iv { get; set; }

		/// <summary>
		/// isNote
		/// </summary>
        [DataMember]
        public bool isNote { get; set; }

		/// <summary>
		/// accessCount
		/// </summary>
        [DataMember]
        public int accessCount { get; set; }

        /// <summary>
        /// noteText
        /// </summary>
        [DataMember]
        public string noteText { get; set; }

		/// <summary>
		/// Lets folder and file entries be told apart when they are parsed from the same shape.
		/// </summary>
		[DataMember]
		public bool folder { get; set; }

		#region Not In json
		/// <summary>
		/// Not serialized; set on the client only.
		/// </summary>
		public bool HasNotification { get; set;}

		public int NotificationCount { get; set;}

		/// <summary>
		/// Computed on each read and never serialized. Notes always report "Box Note"; other items
		/// return the text after the last dot.
		/// </summary>
		public string Extension {
			get {
				if (this.isNote) {
					return "Box Note";
				} else {
					// Throws if name is null and isNote is false.
					if(this.name.LastIndexOf('.') == -1){
						return string.Empty;
					}
					// For "report.v2.pdf" this gives "pdf"; a name ending in a dot, such as "a.",
					// gives an empty string.
					return this.name.Substring(this.name.LastIndexOf('.') + 1 );
				}
			}
		}
		#endregion
        #endregion
    }
}
