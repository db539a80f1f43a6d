/*
 * Describes a note-creation request for data-contract serialization, where the title and content
 * are written under the keys "name" and "content".
 */
using System.Runtime.Serialization;

namespace Drabevex.Windows.Services
{
	[DataContract]
	public class CreateNoteJsonReq
	{
		[DataMember(Name = "name")]
		public string NoteTitle { get; set; }

		[DataMember(Name = "content")]
		public string NoteContent { get; set; }

		/// <summary>
		/// Without a Name, the key is the property name exactly as written, so "parentId" and
		/// "size".
		/// </summary>
		[DataMember]
		public string parentId { get; set; }

		[DataMember]
		public int size { get; set; }

		public CreateNoteJsonReq(string noteTitle, string noteContent, string parentId, int size)
		{
			NoteTitle = noteTitle;
			NoteContent = noteContent;
			this.parentId = parentId;
			this.size = size;
		}
	}
}
