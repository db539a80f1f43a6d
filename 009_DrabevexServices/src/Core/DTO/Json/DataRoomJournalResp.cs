using System.Runtime.Serialization;
using System.Collections.Generic;
namespace DRABEVEX.Services.Core.DTO.Json
{
	/// <summary>
	/// Entry.
	/// </summary>
	[DataContract]
	public class Entry {
		/// <summary>
		/// Gets or sets the ent ry identifier.
		/// </summary>
		/// <value>The ent ry identifier.</value>
		[DataMember (Name = "entryId")]
		public  string EntryId { get; set; }
		/// <summary>
		/// Gets or sets the node identifier.
		/// </summary>
		/// <value>The node identifier.</value>
		[DataMember (Name = "nodeId")]
		public  string NodeId { get; set; }

		/// <summary>
		/// Gets or sets the name of the item.
		/// </summary>
		/// <value>The name of the item.</value>
		[DataMember (Name = "itemName")]
		public  string ItemName { get; set; }

		/// <summary>
		/// Gets or sets the name of the actor.
		/// </summary>
		/// <value>The name of the actor.</value>
		[DataMember (Name = "actorName")]
		public  string ActorName { get; set; }

		/// <summary>
		/// Gets or sets the actor identifier.
		/// </summary>
		/// <value>The actor identifier.</value>
		[DataMember (Name = "actorId")]
		public  int ActorId { get; set; }

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>The date.</value>
		[DataMember (Name = "date")]
		public  object Date { get; set; }

		/// <summary>
		/// Gets or sets the op.
		/// </summary>
		/// <value>The op.</value>
		[DataMember (Name = "op")]
		public  string Op { get; set; }

		/// <summary>
		/// Gets or sets the type of the item.
		/// </summary>
		/// <value>The type of the item.</value>
		[DataMember (Name = "itemType")]
		public string ItemType { get; set; }

		/// <summary>
		/// Gets or sets the box identifier.
		/// </summary>
		/// <value>The box identifier.</value>
		[DataMember (Name = "boxId")]
		public int BoxId { get; set; }

		/// <summary>
		/// Gets or sets the session.
		/// </summary>
		/// <value>The session.</value>
		[DataMember (Name = "session")]
		public string Session { get; set; }


	}
	/// <summary>
	/// Daat room journal list resp.
	/// </summary>
	[DataContract]
	public class DataRoomJournalListResp {
		/// <summary>
		/// Gets or sets the entries.
		/// </summary>
		/// <value>The entries.</value>
		[DataMember (Name = "entries")]
		public List<Entry> Entries { get; set; }
		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>The count.</value>
		[DataMember (Name = "count")]
		public int Count { get; set; }
	}
	/// <summary>
	/// Status is an int here, while the CTA response uses a string status.
	/// </summary>
	[DataContract]
	public class DataRoomJournalExportResp{
		[DataMember (Name = "message")]
		public string Message { get; set; }

		[DataMember (Name = "status")]
		public int Status { get; set; }
	}

}
