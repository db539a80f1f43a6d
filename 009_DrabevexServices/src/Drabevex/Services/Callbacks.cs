/*
 * Defines the result objects passed to box operation callbacks and the internal holders that carry
 * a callback with its inputs. Each result class pairs an Error exception with the operation's
 * outcome, such as a success flag, a box, a folder, a note, unread items or an upload ID. Both
 * values come straight from the constructor, with no check that exactly one is set. The delete
 * results have internal setters, so code outside the assembly can only read them, while any caller
 * can change the others. The generic holders leave the callback type open as T.
 */
using DRABEVEX.Services.Core.Objects;
using System;
using System.Collections.Generic;

namespace DRABEVEX.Services.Drabevex.Services
{
	#region PrivacyBoxes / Delete
	public class DeleteBoxResultArgs
	{
		public DeleteBoxResultArgs(bool result, PrivacyBox removedBox, Exception error)
		{
			Error = error;
			Result = result;
			RemovedBox = removedBox;
		}

		public Exception Error { get; internal set; }
		public bool Result { get; internal set; }
		public PrivacyBox RemovedBox { get; internal set; }
	}
	#endregion

	/// <summary>
	/// Exposes the box ID through the lowercase boxID property. The constructor therefore assigns
	/// it with this. so that the property is not confused with the parameter of the same name.
	/// </summary>
	public class DeleteBoxItemResultArgs
	{
		public DeleteBoxItemResultArgs(bool result, string boxID, BoxItem item, Exception error)
		{
			Error = error;
			Result = result;
			RemovedItem = item;
			this.boxID = boxID;
		}

		public Exception Error { get; internal set; }
		public bool Result { get; internal set; }
		public BoxItem RemovedItem { get; internal set; }
		public string boxID { get; internal set; }
	}

	public class PrivacyBoxInfoArgs
	{
		public PrivacyBoxInfoArgs(PrivacyBox box, Exception error)
		{
			Error = error;
			Box = box;
		}

		public Exception Error { get; set; }
		public PrivacyBox Box { get; set; }
	}

	/// <summary>
	/// Has the same shape as PrivacyBoxInfoArgs but holds a PrivacyBox2, which is a separate type,
	/// so neither class can stand in for the other.
	/// </summary>
	public class PrivacyBoxInfoArgs2
	{
		public PrivacyBoxInfoArgs2(PrivacyBox2 box, Exception error)
		{
			Error = error;
			Box = box;
		}

		public Exception Error { get; set; }
		public PrivacyBox2 Box { get; set; }
	}
	public class BoxNoteInfoArgs
	{
		
		public BoxNoteInfoArgs(BoxNote note, Exception error)
		{
			BoxNote = note;
			Error = error;
		}

		public Exception Error { get; set; }
		public BoxNote BoxNote { get; set; }
	}
	public class MoveBoxItemArgs
	{
		public MoveBoxItemArgs(bool result, Exception error)
		{
			Result = result;
			Error = error;
		}

		public Exception Error { get; set; }
		public bool Result { get; set; }
	}

	public class GetBoxWithRootFolderArgs
	{
		public GetBoxWithRootFolderArgs(PrivacyBox2 boxWithRootFolder, Exception error)
		{
			BoxWithRootFolder = boxWithRootFolder;
			Error = error;
		}

		public Exception Error { get; set; }
		public PrivacyBox2 BoxWithRootFolder { get; set; }
	}

	/// <summary>
	/// Stores the list reference as passed, so the callback receives the same instance the caller
	/// built, or null.
	/// </summary>
	public class GetUnreadItemsArgs
	{
		public GetUnreadItemsArgs(List<UnreadItem> unreadMessages, Exception error)
		{
			UnreadMessages = unreadMessages;
			Error = error;
		}

		public Exception Error { get; set; }
		public List<UnreadItem> UnreadMessages { get; set; }
	}

	public class BoxFolderInfoArgs
	{
		public BoxFolderInfoArgs(string boxID, BoxFolder boxFolder, Exception error)
		{
			BoxID = boxID;
			BoxFolder = boxFolder;
			Error = error;
		}

		public string BoxID { get; set; }
		public Exception Error { get; set; }
		public BoxFolder BoxFolder { get; set; }
	}


	/// <summary>
	/// Carries the upload ID as a plain string; an absent ID is simply null or whatever the
	/// producer passed.
	/// </summary>
	public class GetUploadIDArgs
	{
		public GetUploadIDArgs(string uploadID, Exception error)
		{
			UploadID = uploadID;
			Error = error;
		}

		public Exception Error { get; set; }
		public string UploadID { get; set; }
	}


	/// <summary>
	/// T is unconstrained, so any type, not only a delegate, can be stored as Callback.
	/// </summary>
	internal class PrivacyBoxAsyncState<T>
	{
		public T Callback { get; set; }
		public PrivacyBox SelectedBox { get; set; }

		public PrivacyBoxAsyncState(PrivacyBox selectedBox, T callback)
		{
			SelectedBox = selectedBox;
			Callback = callback;
		}
	}

	/// <summary>
	/// Mirrors PrivacyBoxAsyncState but holds a PrivacyBox2 as the selected box.
	/// </summary>
	internal class PrivacyBoxAsyncState2<T>
	{
		public T Callback { get; set; }
		public PrivacyBox2 SelectedBox { get; set; }

		public PrivacyBoxAsyncState2(PrivacyBox2 selectedBox, T callback)
		{
			SelectedBox = selectedBox;
			Callback = callback;
		}
	}

	/// <summary>
	/// Used where the operation needs only the box ID instead of a box object.
	/// </summary>
	internal class BoxIDAsyncState<T>
	{
		public T Callback { get; set; }
		public string BoxID { get; set; }

		public BoxIDAsyncState(string boxID, T callback)
		{
			BoxID = boxID;
			Callback = callback;
		}
	}

	internal class DeleteBoxItemAsyncState
	{
		public string BoxID { get; internal set; }
		public BoxItem SelectedItem { get; internal set; }
		public DeleteBoxItemAsyncCallback Callback { get; internal set; }

		public DeleteBoxItemAsyncState(string boxID, BoxItem selectedItem, DeleteBoxItemAsyncCallback callback)
		{
			BoxID = boxID;
			SelectedItem = selectedItem;
			Callback = callback;
		}
	}

	/// <summary>
	/// The constructor takes token, nickname and passcode in that order. All three are strings, so
	/// swapped arguments still compile.
	/// </summary>
	internal class JoinBoxAsyncHelperObj
	{
		public string BoxAccessToken { get; set; }
		public string Nickname { get; set; }
		public string BoxPasscode { get; set; }
		public JoinBoxAsyncCallback Callback { get; set; }

		public JoinBoxAsyncHelperObj(string boxAccessToken,string nickname, string boxPasscode, JoinBoxAsyncCallback callback)
		{
			Nickname = nickname;
			BoxAccessToken = boxAccessToken;
			BoxPasscode = boxPasscode;
			Callback = callback;
		}
	}
}
